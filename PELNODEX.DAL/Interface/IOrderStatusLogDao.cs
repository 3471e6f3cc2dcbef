/*
 * Declares data access for order trade-status records: the standard list, detail, add, update and
 * delete members, plus a lookup by order.
 */
using System.Collections.Generic;
using PELNODEX.Model;
namespace PELNODEX.DAL.Interface
{
    //订单交易状态记录 IOrderStatusLogDao接口
    public interface IOrderStatusLogDao
    {
        int GetMaxCounts();
        IList<OrderStatusLog> GetList();
        IList<OrderStatusLog> GetListByParameters(object objParameters);
        OrderStatusLog GetDetail(string logid);
        object Add(OrderStatusLog orderstatuslog);
        int Update(OrderStatusLog orderstatuslog);
        int Delete(string logid);
        int Delete(OrderStatusLog orderstatuslog);
        /// <summary>
        /// Returns one OrderStatusLog per order id, not a collection.
        /// </summary>
        OrderStatusLog GetOrderStatusLogByOrderId(string orderId);
    }
}
