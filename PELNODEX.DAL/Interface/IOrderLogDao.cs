/*
 * Declares data access for order log entries: the standard list, detail, add, update and delete
 * members, plus a per-order log listing.
 */
using System.Collections.Generic;
using PELNODEX.Model;
namespace PELNODEX.DAL.Interface
{
    //订单日志表 IOrderLogDao接口
    public interface IOrderLogDao
    {
        int GetMaxCounts();
        IList<OrderLog> GetList();
        IList<OrderLog> GetListByParameters(object objParameters);
        OrderLog GetDetail(string historyid);
        object Add(OrderLog orderlog);
        int Update(OrderLog orderlog);
        int Delete(string historyid);
        int Delete(OrderLog orderlog);


        /// <summary>
        /// Takes an untyped parameter object rather than an order id string.
        /// </summary>
        IList<OrderLog> GetListByOrderId(object objParameters);
    }
}
