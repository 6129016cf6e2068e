// Stand-in for the studio's ad service: no ads are shown; requests are logged and the switch kept.
using UnityEngine;

namespace TORVILOR
{
    public static class WJAdUtils
    {
        public enum ChartboostLevel { Level1, Level2, Level3 }

        public static bool IOSInGameEnabled { get; set; }

        /// <summary>The last switch text given to SetAdSwitch.</summary>
        public static string AdSwitch { get; private set; }

        public static void ShowChartboost(ChartboostLevel level) { Debug.Log("WJAdUtils.ShowChartboost: " + level); }

        public static void SetAdSwitch(string onOff) { AdSwitch = onOff; }
    }
}
