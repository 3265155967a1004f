using System;

namespace Scale.utils
{
    /// <summary>
    /// 时间工具
    /// </summary>
    public static class DateUtil
    {
        /// <summary>
        /// Milliseconds since 1970-01-01 UTC, as text: transfers logged within the same second get
        /// different stamps.
        /// </summary>
        public static String GetTimeStamp()
        {
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return Convert.ToInt64(ts.TotalMilliseconds).ToString();
        }
    }
}
