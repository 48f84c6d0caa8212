using System.Globalization;

public static class UnitConversion
{
    private static readonly string[] s_units = { "K", "M", "B", "T" };

    /// <summary>
    /// Short form of a number's digits: below 1000 the whole number ("950"), above it two decimals
    /// and a unit ("1.23K", "45.60M"), cut off rather than rounded up.
    /// </summary>
    public static string StringDisplay(string value)
    {
        double num = double.Parse(value, CultureInfo.InvariantCulture);
        if (num < 1000)
        {
            return ((long)num).ToString(CultureInfo.InvariantCulture);
        }
        int unit = -1;
        while (num >= 1000 && unit < s_units.Length - 1)
        {
            num /= 1000;
            unit++;
        }
        return (System.Math.Floor(num * 100) / 100).ToString("0.00", CultureInfo.InvariantCulture) + s_units[unit];
    }
}
