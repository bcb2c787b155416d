/*
 * Measures elapsed seconds from a time string written in the fixed Format pattern.
 */
using System;
using System.Globalization;

namespace HotILRuntime
{
    /// <summary>
    /// 时间工具，时间都写成 yyyy-MM-dd HH:mm:ss
    /// </summary>
    public class TimeTools
    {
        public const string Format = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// 从旧时间到现在过了多少秒，读不出时为0
        /// </summary>
        public int GetTimeOldForTimeNewNow(string old)
        {
            DateTime time;
            if (!DateTime.TryParseExact(old, Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                return 0;
            }
            // Local time, truncated: a time 90.7 seconds ago gives 90, and a future time gives a
            // negative count.
            return (int)(DateTime.Now - time).TotalSeconds;
        }
    }
}
