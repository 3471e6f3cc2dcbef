/*
 * Declares the data-access contract for order line items. It covers counting, listing, filtered
 * and by-order lookups, and add, update and delete. Several queries take an untyped object
 * parameter, so the compiler does not check the parameter's shape.
 */
using System.Collections.Generic;
using PELNODEX.Model;

namespace PELNODEX.DAL.Interface
{
    //订单明细信息表 IOrderItemDao接口
    public interface IOrderItemDao
    {
        int GetMaxCounts();
        IList<OrderItem> GetList();
        IList<OrderItem> GetListByParameters(object objParameters);
        OrderItem GetDetail(string orderitemid);
        object Add(OrderItem orderitem);
        int Update(OrderItem orderitem);
        int Delete(string orderitemid);
        int Delete(OrderItem orderitem);
        /// <summary>
        /// 获得方案购买数量-通过ConditionId
        /// </summary>
        /// <param name="objParamters"></param>
        /// <returns></returns>
        int GetOrderItemQuantityCountByCondition(object objParamters);

        /// <summary>
        /// Returns a single OrderItem for an order id, not a list.
        /// </summary>
        OrderItem GetOrderItemByOrderID(string orderId);

        IList<OrderItem> GetOrderItemExtra(object objParamters);

    }
}
