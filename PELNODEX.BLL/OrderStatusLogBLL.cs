/*
 * Business layer for order status logs, where the log fetched for an order holds its whole status
 * history as text: status:timestamp pairs joined by '$'. The CRUD members forward to the DAO
 * singleton and rethrow, and Update also refreshes UpdateDate. GetNewLogContent builds the next
 * version of that text, and GetListReadOrderStatus loads an order's log and splits the text back
 * into status and time entries. IsRequestClosed looks only at the last status in a text to decide
 * whether the order is finished. The instance is created by a static field initializer rather than
 * a lock.
 */
using System;
using System.Collections.Generic;
using IBatisNet.DataAccess;
using PELNODEX.DAL;
using PELNODEX.Model;
using PELNODEX.DAL.Interface;
using PELNODEX.Common;
using PELNODEX.Common.Enum;
using System.Collections;
using PELNODEX.DAL.Dao;

namespace PELNODEX.BLL
{
    /// <summary>
    /// 订单状态变更日志业务逻辑处理类
    /// </summary>
    public class OrderStatusLogBLL
    {
        /// <summary>
        /// The static field initializer runs once for the type, so GetInstance simply returns this
        /// object.
        /// </summary>
        private static OrderStatusLogBLL instance = new OrderStatusLogBLL();
        private IDaoManager daoManager = ServiceConfig.Instance.DaoManager;
        private IOrderStatusLogDao dao = null;

        private OrderStatusLogBLL()
        {
            // All data calls below use this DAO, obtained through its GetInstance method.
            dao =OrderStatusLogSqlMapDao.GetInstance();
        }
        public static OrderStatusLogBLL GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// 获取数据库中订单状态变更日志最大条数
        /// </summary>
        /// <returns>最大条数</returns>
        public int GetMaxCounts()
        {
            try
            {
                int list = dao.GetMaxCounts();
                return list;
            }
            catch
            {
                // The bare throw rethrows unchanged, keeping the DAO's stack trace, as in every
                // try block in this class.
                throw;
            }
        }

        /// <summary>
        /// 获取数据库中所有订单状态变更日志
        /// </summary>
        /// <returns>所有订单状态变更日志</returns>
        public IList<OrderStatusLog> GetList()
        {
            try
            {
                IList<OrderStatusLog> list = dao.GetList();
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 获取数据库中顶部几条订单状态变更日志
        /// </summary>
        /// <param name="TopCounts">几条</param>
        /// <param name="orderstatuslog">订单状态变更日志实体</param>
        /// <returns>顶部几条订单状态变更日志</returns>
        private IList<OrderStatusLog> GetListByParameters(object TopCounts, OrderStatusLog orderstatuslog)
        {
            try
            {
                Hashtable ht = new Hashtable();
                // Only TopCounts goes into the parameter map, and the entity argument is not read.
                ht.Add("TopCounts", TopCounts);
                IList<OrderStatusLog> list = dao.GetListByParameters(ht);
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据日志编号获取详细内容
        /// </summary>
        /// <param name="logid">日志编号</param>
        /// <returns>订单状态变更日志详细</returns>
        public OrderStatusLog GetDetail(string logid)
        {
            try
            {
                return dao.GetDetail(logid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 添加订单状态变更日志
        /// </summary>
        /// <param name="orderstatuslog">订单状态变更日志实体</param>
        public object Add(OrderStatusLog orderstatuslog)
        {
            try
            {
                return dao.Add(orderstatuslog);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 修改订单状态变更日志
        /// </summary>
        /// <param name="orderstatuslog">订单状态变更日志实体</param>
        public int Update(OrderStatusLog orderstatuslog)
        {
            try
            {
                // UpdateDate is overwritten with the current time, so a value set by the caller
                // never reaches the DAO.
                orderstatuslog.UpdateDate = DateTime.Now;
                return dao.Update(orderstatuslog);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据日志编号删除订单状态变更日志
        /// </summary>
        /// <param name="logid">日志编号</param>
        public int Delete(string logid)
        {
            try
            {
                return dao.Delete(logid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据订单状态变更日志实体删除订单状态变更日志
        /// </summary>
        /// <param name="orderstatuslog">订单状态变更日志实体</param>
        public int Delete(OrderStatusLog orderstatuslog)
        {
            try
            {
                return dao.Delete(orderstatuslog);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据订单编号获取订单状态变更日志
        /// </summary>
        /// <param name="orderId">订单编号</param>
        public OrderStatusLog GetOrderStatusLogByOrderId(string orderId)
        {
            try
            {
                // Returns a single log object for the order. GetListReadOrderStatus treats a null
                // result as an order with no history.
                return dao.GetOrderStatusLogByOrderId(orderId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 订单追加日志
        /// </summary>
        /// <param name="oldLogContent">原始内容</param>
        /// <param name="statusId">状态</param>
        public string GetNewLogContent(string oldLogContent, int statusId)
        {
            string resultLog = string.Empty;
            //判断log是否已经存在
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(
                @"(?<status>\d+)\:\d+"
                );
            // The pattern finds pairs of digits joined by a colon. The collected status numbers
            // are used only to test whether any pair exists, so text without a pair, such as an
            // empty string, counts as no history. A null oldLogContent makes Regex.Matches throw
            // ArgumentNullException.
            System.Text.RegularExpressions.MatchCollection matchs = r.Matches(oldLogContent);
            List<int> listStatus = new List<int>();
            foreach (System.Text.RegularExpressions.Match match in matchs)
            {
                listStatus.Add(Convert.ToInt32(match.Groups["status"].Value));
            }
            // Example: old text "3:100" with statusId 5 gives "3:100$5:" followed by the new time
            // stamp. Old text "" gives "5:" followed by the stamp, and old text with no digit pair
            // is dropped entirely.
            if (listStatus.Count > 0)
            {
                resultLog = oldLogContent + "$" + statusId + ":" + OrderHelper.GetTimeStamp(DateTime.Now);
            }
            else
            {
                resultLog = statusId + ":" + OrderHelper.GetTimeStamp(DateTime.Now);
            }
            return resultLog;
        }

        /// <summary>
        /// 获取可读订单状态日志
        /// </summary>
        /// <param name="orderId">订单编号</param>
        public List<ReadOrderStatusLog> GetListReadOrderStatus(string orderId)
        {
            try
            {
                // When the order has no log row, an empty list is returned rather than null.
                OrderStatusLog model = GetOrderStatusLogByOrderId(orderId);
                List<ReadOrderStatusLog> listReadStatusLog = new List<ReadOrderStatusLog>();
                if (model != null)
                {
                    //解析
                    System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(
                              @"(?<status>\d+)\:(?<timeStamp>\d+)"
                              );
                    // Each status:timestamp pair becomes one entry, in the order it appears. The
                    // '$' separators are never read; the regex just finds the pairs one after
                    // another.
                    System.Text.RegularExpressions.MatchCollection matchs = r.Matches(model.LogContent);
                    foreach (System.Text.RegularExpressions.Match match in matchs)
                    {
                        ReadOrderStatusLog readOrderStatusLog = new ReadOrderStatusLog();
                        readOrderStatusLog.StatusId = Convert.ToInt32(match.Groups["status"].Value);
                        // The captured digits go to OrderHelper.RestoreTimeStamp, and its result
                        // is stored as CreateTime.
                        readOrderStatusLog.CreateTime = OrderHelper.RestoreTimeStamp(match.Groups["timeStamp"].Value);
                        listReadStatusLog.Add(readOrderStatusLog);
                    }
                }
                return listReadStatusLog;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 通过日志判断订单是否已经完结
        /// </summary>
        public bool IsRequestClosed(string logContent)
        {
            bool isClosed = false;
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(
                @"(?<status>\d+)\:\d+"
                );
            // Uses the same pair pattern as GetNewLogContent. Statuses are collected in text
            // order, so the last one is the entry appended most recently.
            System.Text.RegularExpressions.MatchCollection matchs = r.Matches(logContent);
            List<int> listStatus = new List<int>();
            foreach (System.Text.RegularExpressions.Match match in matchs)
            {
                listStatus.Add(Convert.ToInt32(match.Groups["status"].Value));
            }
            if (listStatus.Count > 0)
            {
                // Example: "1:10$4:20" yields [1, 4] and only 4 is compared. A closing status
                // followed by any later status does not count as closed.
                int lastStatus = listStatus[listStatus.Count - 1];
                // Closed means the last status equals the ProcessingFeedbacked or CancelRequest
                // value of OrderState. Text with no pairs leaves isClosed false.
                if (lastStatus == Convert.ToInt32(OrderState.ProcessingFeedbacked)
                    || lastStatus == Convert.ToInt32(OrderState.CancelRequest))
                {
                    isClosed = true;
                }
            }
            return isClosed;
        }
    }
}
