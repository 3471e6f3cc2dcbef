using System;
using System.Globalization;

namespace PELNODEX.Common
{
    /// <summary>
    /// 订单状态日志的时间戳
    /// </summary>
    public static class OrderHelper
    {
        /// <summary>
        /// 时间戳: 时间的Ticks, 只含数字
        /// </summary>
        public static string GetTimeStamp(DateTime time)
        {
            return time.Ticks.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 由时间戳还原时间
        /// </summary>
        public static DateTime RestoreTimeStamp(string timeStamp)
        {
            return new DateTime(long.Parse(timeStamp, CultureInfo.InvariantCulture));
        }
    }
}
