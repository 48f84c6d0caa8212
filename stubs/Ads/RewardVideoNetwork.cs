// Stand-in for the rewarded-video ad network: every video is reported as watched to the end.
using System;

namespace Ads
{
    public static class RewardVideoNetwork
    {
        /// <summary>Prints "[ads] rewarded video PLACEMENT watched" and calls onFinished(true) at once.</summary>
        public static void Show(string placement, Action<bool> onFinished)
        {
            Console.WriteLine("[ads] rewarded video " + placement + " watched");
            onFinished?.Invoke(true);
        }
    }
}
