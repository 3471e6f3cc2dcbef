using System.Collections.Generic;
using PELNODEX.Model;

namespace PELNODEX.DAL.Interface
{
    /// <summary>
    /// 描述:OrderInfoDao 数据访问接口.
    /// </summary>	
    public interface IOrderInfoDao
    {
        /// <summary>
        /// 获取总记录条数
        /// </summary>
        /// <returns></returns>
        int GetMaxCounts();

        /// <summary>
        /// 获取该表所有记录
        /// </summary>
        /// <returns>OrderInfo entity</returns>
        IList<OrderInfo> GetList();

        /// <summary>
        /// 获取OrderInfo实例对象
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        IList<OrderInfo> GetListByParameters(object objParameters);

         /// <summary>
        /// 获取报单详细信息
        /// </summary>
        /// <param name="orderid">orderid</param>
        /// <returns>OrderInfo实体对象</returns>
        OrderInfo GetDetail(string orderid);

        /// <summary>
        /// 新增一个新的OrderInfo实体
        /// </summary>
        /// <param name="orderinfo">orderinfo</param>
        /// <returns>新行记录标识</returns>
        object Add(OrderInfo orderinfo);

        /// <summary>
        /// 更新OrderInfo实例
        /// </summary>
        /// <param name="orderinfo">orderinfo</param>
        /// <returns>影响记录行数</returns>
        int Update(OrderInfo orderinfo);

        /// <summary>
        /// 删除OrderInfo实例
        /// </summary>
        /// <param name="orderid">orderid</param>
        /// <returns>影响记录行数</returns>
        int	Delete(string orderid);

        /// <summary>
        /// 删除OrderInfo实例
        /// </summary>
        /// <param name="orderinfo">OrderInfo实例对象</param>
        /// <returns>影响记录行数</returns>
        int	Delete(OrderInfo orderinfo);

        /// <summary>
        /// 取报单分页列表
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        IList<OrderInfo> GetOrderListPage(object objParameters);

        /// <summary>
        /// 取报单实例对象
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        OrderInfo GetOrderInfoByOrderCode(string orderCode);

        /// <summary>
        /// 取报单编码数
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        int GetOrderInfoCount(string orderCode);

        /// <summary>
        /// 更新报单相关状态
        /// </summary>
        /// <param name="orderinfo"></param>
        /// <returns></returns>
        int UpdateOrderInfoByOrderCode(OrderInfo orderinfo);

        /// <summary>
        /// 获取统计金额信息
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        decimal GetIncomeByUserId(object objParameters);

        /// <summary>
        /// 获取统计金额信息
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        decimal GetCostByUserId(object objParameters);

        /// <summary>
        /// 获取统计金额信息
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        decimal GetNotPaymentByUserId(object objParameters);

        /// <summary>
        /// 获取统计金额信息
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        decimal GetForceOrderByParameters(object objParameters);

        /// <summary>
        /// In OrderInfoSqlMapDao the result goes through Convert.ToInt32, so a null statement
        /// result becomes 0.
        /// </summary>
        int GetCompletedByParameters(object objParameters);

        /// <summary>
        /// In OrderInfoSqlMapDao the result goes through Convert.ToInt32, so a null becomes 0 and a
        /// wider numeric count is accepted.
        /// </summary>
        int GetOrderInfoCountByParameters(object objParameters);

        /// <summary>
        /// In OrderInfoSqlMapDao the result is unboxed with an (int) cast, so the statement must
        /// return an Int32 and never null, or the call throws.
        /// </summary>
        int GetEndTimeByParameters(object objParameters);

        /// <summary>
        /// 按服务标识及订单状态取报单信息
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        IList<OrderInfo> GetOrderInfoByServiceIdAndStatusId(object objParameters);

        /// <summary>
        /// 获取已关闭订单统计金额
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        decimal GetClosedPayment(object objParameters);
    }
}
