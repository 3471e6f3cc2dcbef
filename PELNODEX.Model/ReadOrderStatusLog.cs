/*
 * Pairs an order status code with the time it was recorded, in a serializable object with plain
 * get/set properties.
 */
using System;

namespace PELNODEX.Model
{
    /// <summary>
    /// ReadOrderStatusLog:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class ReadOrderStatusLog
    {
        public ReadOrderStatusLog()
        { }

        private int statusId;
        /// <summary>
        /// createTime has no initializer, so it starts at DateTime.MinValue.
        /// </summary>
        private DateTime createTime;
        public int StatusId
        {
            set { statusId = value; }
            get { return statusId; }
        }
        public DateTime CreateTime
        {
            set { createTime = value; }
            get { return createTime; }
        }
    }
}
