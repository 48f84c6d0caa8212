// Stand-in for the RenveVan analytics SDK: tracking prints the event and keeps it for the tests.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace RenveVanDataAnalysis
{
    public static class RenveVanHelper
    {
        private const int Kept = 200;

        /// <summary>Not part of the SDK: the last tracked events, oldest first, as printed ("newGuide 2, 1").</summary>
        public static readonly List<string> Sent = new List<string>();

        /// <summary>Prints "[track] eventName arg1, arg2, ...".</summary>
        public static void Track(string eventName, params object[] args)
        {
            var parts = Array.ConvertAll(args ?? new object[0], arg => arg == null ? "null" : Convert.ToString(arg, CultureInfo.InvariantCulture));
            string line = parts.Length == 0 ? eventName : eventName + " " + string.Join(", ", parts);
            Sent.Add(line);
            if (Sent.Count > Kept)
            {
                Sent.RemoveAt(0);
            }
            Console.WriteLine("[track] " + line);
        }

        public static void Clear() => Sent.Clear();
    }
}
