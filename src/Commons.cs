using System;
using UnityEngine;

namespace Commons
{
    public enum ScreenType
    {
        Normal,
        Long
    }

    public static class Utils
    {
        /// <summary>
        /// Long when the screen's long side is at least twice its short side, as 1125x2436 is.
        /// </summary>
        public static ScreenType GetScreenType()
        {
            int longSide = Math.Max(Screen.width, Screen.height);
            int shortSide = Math.Min(Screen.width, Screen.height);
            return longSide >= shortSide * 2 ? ScreenType.Long : ScreenType.Normal;
        }
    }
}
