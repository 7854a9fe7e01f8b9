/*
 * Converts platform timestamps, counted in seconds since 1970, to DateTime values shifted by eight
 * hours, and back again.
 */
using System;

namespace Corn.Common
{
    public static class DateTimeHelper
    {
        public static DateTime BaseTime = new DateTime(1970, 1, 1);

        public static DateTime GetDateTimeFromXml(long dateTimeFromXml)
        {
            // Example: 0 becomes 1970-01-01 08:00, because 28800 seconds is 8 hours.
            return BaseTime.AddTicks((dateTimeFromXml + 28800) * TimeSpan.TicksPerSecond);//28800=8小时，将标准时间转换为北京时间，方便观察。
        }
        /// <summary>
        /// long.Parse throws on empty or non-numeric text.
        /// </summary>
        public static DateTime GetDateTimeFromXml(string dateTimeFromXml)
        {
            return GetDateTimeFromXml(long.Parse(dateTimeFromXml));
        }
        public static long GetWeixinDateTime(DateTime dateTime)
        {
            // Reverses the conversion above, so 1970-01-01 08:00 gives 0; the integer division
            // drops sub-second ticks.
            return (dateTime.Ticks - BaseTime.Ticks) / TimeSpan.TicksPerSecond - 28800;
        }
    }
}
