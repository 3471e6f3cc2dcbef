using System.Collections.Generic;
using PELNODEX.Model;

namespace PELNODEX.DAL.Interface
{
    /// <summary>
    /// 描述:InformListDao 数据访问接口.
    /// </summary>	
    public interface IInformListDao
    {
        /// <summary>
        /// 获取总记录条数
        /// </summary>
        /// <returns></returns>
        int GetMaxCounts();

        /// <summary>
        /// 获取该表所有记录
        /// </summary>
        /// <returns>InformList entity</returns>
        IList<InformList> GetList();

        /// <summary>
        /// 获取InformList实例对象
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        IList<InformList> GetListByParameters(object objParameters);
        
        /// <summary>
        /// 获取通知详细信息
        /// </summary>
        /// <param name="listid">listid</param>
        /// <returns>InformList实体对象</returns>
        InformList GetDetail(string listid);

        /// <summary>
        /// 新增一个新的InformList实体
        /// </summary>
        /// <param name="informlist">informlist</param>
        /// <returns>新行记录标识</returns>
        object Add(InformList informlist);

        /// <summary>
        /// 更新InformList实例
        /// </summary>
        /// <param name="informlist">informlist</param>
        /// <returns>影响记录行数</returns>
        int Update(InformList informlist);

        /// <summary>
        /// 删除InformList实例
        /// </summary>
        /// <param name="listid">listid</param>
        /// <returns>影响记录行数</returns>
        int Delete(string listid);

        /// <summary>
        /// 删除InformList实例
        /// </summary>
        /// <param name="informlist">InformList实例对象</param>
        /// <returns>影响记录行数</returns>
        int Delete(InformList informlist);

        /// <summary>
        /// 分页获取通知列表
        /// </summary>
        /// <param name="pager"></param>
        /// <returns>InformList实体对象</returns>
        IList<InformList> GetPagedList(NetPager pager);
    }
}
