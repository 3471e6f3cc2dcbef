/*
 * Core of OrderInfoBLL: a lazily created shared instance over the order DAO, basic reads and
 * deletes, and two writes that keep each order's status log in step. Add creates the log with the
 * Unfinished entry and gives the order a fresh code before inserting it. Update appends the new
 * status to the log, may raise the service's sales count, and then saves the order. OrderService,
 * CompleteOrder and FeedBackBLL.UpdateFeedBack depend on these two methods; OrderService and
 * CompleteOrder also use the SqlMap transaction inherited from BaseBLL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IBatisNet.DataAccess;

using PELNODEX.Common.Enum;
using PELNODEX.Common;
using PELNODEX.Model;


namespace PELNODEX.BLL
{
    /// <summary>
    /// Business Logic Layer ---> OrderInfoBLL
    /// </summary>	
    public partial class OrderInfoBLL : BaseBLL
    {
        /// <summary>
        /// An instance field, but the private constructor is only reached through Instance, so the
        /// single object's lock serializes every Add call in the process.
        /// </summary>
        private object thisLock = new Object();

        IDaoManager daoManager = DAL.ServiceConfig.Instance.DaoManager;
        private DAL.Interface.IOrderInfoDao dao = null;
        private static OrderInfoBLL instance = null;
        private static readonly object syncRoot = new Object();
        private OrderInfoBLL()
        {
            dao = DAL.Dao.OrderInfoSqlMapDao.Instance ;
        }
        /// <summary>
        /// Double-checked: the outer test skips locking once the instance is built, and the inner
        /// test stops a thread that waited on syncRoot from building a second one.
        /// </summary>
        public static OrderInfoBLL Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new OrderInfoBLL(); 
                        }
                    }
                }
                return instance;
            }
        }
        /// <summary>
        /// proc_select_OrderInfoMaxCounts
        /// 获取数据库表里的最大记录数
        /// </summary>
        public int GetMaxCounts()
        {
            try
            {
                // Even this single count read runs in its own SqlMap transaction, which is rolled
                // back before the exception is rethrown.
                SqlMap.BeginTransaction();
                int Result = dao.GetMaxCounts();
                SqlMap.CommitTransaction();
                return Result;
            }
            catch
            {
                SqlMap.RollBackTransaction();
                throw;
            }
        }

        /// <summary>
        /// proc_select_OrderInfo
        /// 获取OrderInfo列表
        /// </summary>
        public IList<OrderInfo> GetList()
        {
            try
            {
                IList<OrderInfo> Result = dao.GetList();
                return Result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// proc_select_OrderInfoBy_Parameter
        /// 获取OrderInfo列表
        /// </summary>
        /// <param name="TopCounts">条数</param>
        /// <param name="orderinfo">模型</param>
        /// <returns>IList<OrderInfo></returns>
        private IList<OrderInfo> GetListByParameters(object TopCounts, OrderInfo orderinfo)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("TopCounts", TopCounts);
                IList<OrderInfo> Result = dao.GetListByParameters(ht);
                return Result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// proc_select_OrderInfoById
        /// 获取OrderInfo
        /// </summary>
        public OrderInfo GetDetail(string orderid)
        {
            try
            {
                return dao.GetDetail(orderid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 添加订单及订单状态日志
        /// </summary>
        public object Add(OrderInfo orderinfo)
        {
            try
            {
                // The lock keeps the status-log insert, the code choice in GetOrderCode and the
                // order insert together. Two concurrent Add calls therefore cannot both find the
                // same code free before either is stored.
                lock (thisLock)
                {
                    // The log is written before the order row and keyed by the caller's OrderID,
                    // so OrderID must be set first. It starts from empty content with the
                    // Unfinished entry, whatever StatusID the order carries.
                    OrderStatusLog orderStatusLog = new OrderStatusLog();
                    orderStatusLog.LogId = Guid.NewGuid().ToString();
                    orderStatusLog.OrderId = orderinfo.OrderID;
                    orderStatusLog.LogContent = OrderStatusLogBLL.GetInstance().GetNewLogContent("", Convert.ToInt32(OrderState.Unfinished));
                    orderStatusLog.CreateDate = DateTime.Now;
                    orderStatusLog.UpdateDate = DateTime.Now;
                    OrderStatusLogBLL.GetInstance().Add(orderStatusLog);
                    // Any OrderCode the caller set is replaced.
                    orderinfo.OrderCode = GetOrderCode();//添加订单编号
                    return dao.Add(orderinfo);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// proc_update_OrderInfo
        /// 修改OrderInfo
        /// </summary>
        public int Update(OrderInfo orderinfo)
        {
            try
            {
                // The order's status log row must already exist. The incoming StatusID is added to
                // its content even when it equals the stored status.
                OrderStatusLog orderStatusLog = OrderStatusLogBLL.GetInstance().GetOrderStatusLogByOrderId(orderinfo.OrderID);
                orderStatusLog.LogContent = OrderStatusLogBLL.GetInstance().GetNewLogContent(orderStatusLog.LogContent, orderinfo.StatusID);
                OrderStatusLogBLL.GetInstance().Update(orderStatusLog);

                // Reaching CommentUnfinished or Complete from another status adds the order item's
                // quantity to the service's sales count, e.g. quantity 1 on a service with 10 sales
                // gives 11; moving between the two, or staying in one, counts nothing more.
                int storedStatusID = dao.GetDetail(orderinfo.OrderID).StatusID;
                if ((orderinfo.StatusID == Convert.ToInt32(OrderState.CommentUnfinished) || orderinfo.StatusID == Convert.ToInt32(OrderState.Complete))
                    && storedStatusID != Convert.ToInt32(OrderState.CommentUnfinished) && storedStatusID != Convert.ToInt32(OrderState.Complete))
                {
                    // Only one order item is read, so the sales increase uses that item's service
                    // and quantity.
                    OrderItem orderItem = OrderItemBLL.Instance.GetOrderItemByOrderID(orderinfo.OrderID);
                    ServiceInfo service = ServiceInfoBLL.Instance.GetDetail(orderItem.ServiceID);
                    service.SalesCount = service.SalesCount + orderItem.Quantity;
                    ServiceInfoBLL.Instance.Update(service);
                }

                // UpdateDate is always overwritten with the current time before saving.
                orderinfo.UpdateDate = System.DateTime.Now;
                return dao.Update(orderinfo);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// proc_delete_OrderInfo
        /// 根据id删除OrderInfo
        /// </summary>
        public int Delete(string orderid)
        {
            try
            {
                return dao.Delete(orderid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// proc_delete_OrderInfo
        /// 根据Model删除OrderInfo
        /// </summary>
        public int Delete(OrderInfo orderinfo)
        {
            try
            {
                return dao.Delete(orderinfo);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// proc_select_OrderInfoBy_Paging
        /// 分页函数
        ///根据参数获取OrderInfo列表
        /// </summary>
        /// <param name="pager">分页参数</param>
        public IList<OrderInfo> GetOrderListPage(NetPager pager)
        {
            try
            {
                // The pager goes to the DAO as it is. Unlike GetPagedFeedBack, the caller builds
                // the NetPager and reads its results itself.
                return dao.GetOrderListPage(pager);
            }
            catch
            {
                throw;
            }
        }

 
    }
}
