using System.Collections.Generic;
using PELNODEX.Model;
using System.Collections;

namespace PELNODEX.DAL.Interface
{
    /// <summary>
    /// 描述:FeedBackDao 数据访问接口.
    /// </summary>	
    public interface IFeedBackDao
    {
        /// <summary>
        /// 获取总记录条数
        /// </summary>
        /// <returns></returns>
        int GetMaxCounts();

        /// <summary>
        /// 获取该表所有记录
        /// </summary>
        /// <returns>FeedBack entity</returns>
        IList<FeedBack> GetList();

        /// <summary>
        /// 获取一个FeedBack实例对象
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        IList<FeedBack> GetListByParameters(object objParameters);

        /// <summary>
        /// 获取服务反馈详细信息
        /// </summary>
        /// <param name="feedbackid">feedbackid</param>
        /// <returns>FeedBack实体对象</returns>
        FeedBack GetDetail(string feedbackid);

        /// <summary>
        /// 新增一个新的FeedBack实体
        /// </summary>
        /// <param name="feedback">feedback</param>
        /// <returns>新行记录标识</returns>
        object Add(FeedBack feedback);

        /// <summary>
        /// 更新FeedBack实例
        /// </summary>
        /// <param name="feedback">feedback</param>
        /// <returns>影响记录行数</returns>
        int Update(FeedBack feedback);

        /// <summary>
        /// 删除FeedBack实例
        /// </summary>
        /// <param name="feedbackid">feedbackid</param>
        /// <returns>影响记录行数</returns>
        int Delete(string feedbackid);

        /// <summary>
        /// 删除FeedBack实例
        /// </summary>
        /// <param name="feedback">FeedBack实例对象</param>
        /// <returns>影响记录行数</returns>
        int Delete(FeedBack feedback);

        /// <summary>
        /// 获取FeedBack分页列表
        /// </summary>
        /// <param name="objParamters"></param>
        /// <returns></returns>
        IList<FeedBack> GetFeedBackPage(object objParamters);

        /// <summary>
        /// 取不重复反馈记录数
        /// </summary>
        /// <param name="serviceID"></param>
        /// <returns></returns>
        int GetFeebBackDistinct(string serviceID);

        /// <summary>
        /// 取反馈记录数
        /// </summary>
        /// <param name="servcieID"></param>
        /// <returns></returns>
        int GetFeebBackCount(string servcieID);

        /// <summary>
        /// 取用户对于订单得反馈数
        /// </summary>
        /// <param name="objParamters"></param>
        /// <returns></returns>
        int GetFeebBackCountByUserIdAndOrderId(object objParamters);

        /// <summary>
        /// 取订单ID取反馈情况
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        FeedBack GetFeedBackByOrderId(string orderId);
    }
}
