using System.Collections;
using System.Collections.Generic;
using PELNODEX.Model;

namespace PELNODEX.DAL.Interface
{
    /// <summary>
    /// 描述:MessageDao 数据访问接口.
    /// </summary>	
    public interface IMessageDao
    {
        /// <summary>
        /// 获取总记录条数
        /// </summary>
        /// <returns></returns>
        int GetMaxCounts();

        /// <summary>
        /// 获取该表所有记录
        /// </summary>
        /// <returns>Message entity</returns>
        IList<Message> GetList();

        /// <summary>
        /// 获取Message实例对象
        /// </summary>
        /// <param name="objParameters"></param>
    
        IList<Message> GetListByParameters(object objParameters);
        
        /// <summary>
        /// 获取报单缴费信息消息
        /// </summary>
        /// <param name="messageid">messageid</param>
        /// <returns>Message实体对象</returns>
        Message GetDetail(string messageid);

        /// <summary>
        /// 新增一个新的Message实体
        /// </summary>
        /// <param name="message">message</param>
        /// <returns>新行记录标识</returns>
        object Add(Message message);

        /// <summary>
        /// 更新Message实例
        /// </summary>
        /// <param name="message">message</param>
        /// <returns>影响记录行数</returns>
        int Update(Message message);

        /// <summary>
        /// 删除Message实例
        /// </summary>
        /// <param name="messageid">messageid</param>
        /// <returns>影响记录行数</returns>
        int Delete(string messageid);

        /// <summary>
        /// 删除Message实例
        /// </summary>
        /// <param name="message">Message实例对象</param>
        /// <returns>影响记录行数</returns>
        int Delete(Message message);

        /// <summary>
        /// 按分页取订单缴费详细信息
        /// </summary>
        /// <param name="pager"></param>
        /// <returns></returns>
        IList<Message> GetPagedList(NetPager pager);

        /// <summary>
        /// 修改订单缴费状态
        /// </summary>
        /// <param name="ht"></param>
        void UpdateList(Hashtable ht);
    }
}
