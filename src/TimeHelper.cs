/*
 * Gives the current local time as a "yyyy-MM-dd HH:mm:ss" string, and the current timestamp as the
 * int returned by CommonHelper.GetNowStamp.
 */
using System;

namespace sphDown
{
    public static class TimeHelper
    {
        public static string GetNowTimeString_human()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public static int GetNowStampInt()
        {
            return CommonHelper.GetNowStamp();
        }
    }
}
