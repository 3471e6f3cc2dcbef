using System.Collections.Generic;
using PELNODEX.Model;

namespace PELNODEX.DAL.Interface
{
    /// <summary>
    /// 描述:LinksDao 数据访问接口.
    /// </summary>	
    public interface ILinksDao
    {
        /// <summary>
        /// 获取总记录条数
        /// </summary>
        /// <returns></returns>
        int GetMaxCounts();

        /// <summary>
        /// 获取该表所有记录
        /// </summary>
        /// <returns>Links entity</returns>
        IList<Links> GetList();

        /// <summary>
        /// 获取该表所有记录
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        IList<Links> GetListByParameters(object objParameters);

        /// <summary>
        /// 获取Links实例对象
        /// </summary>
        /// <param name="linkid">linkid</param>
        /// <returns>Links实体对象</returns>
        Links GetDetail(string linkid);

        /// <summary>
        /// 新增一个新的Links实体
        /// </summary>
        /// <param name="links">links</param>
        /// <returns>新行记录标识</returns>
        object Add(Links links);

        /// <summary>
        /// 更新Links实例
        /// </summary>
        /// <param name="links">links</param>
        /// <returns>影响记录行数</returns>
        int Update(Links links);

        /// <summary>
        /// 删除Links实例
        /// </summary>
        /// <param name="linkid">linkid</param>
        /// <returns>影响记录行数</returns>
        int Delete(string linkid);

        /// <summary>
        /// 删除Links实例
        /// </summary>
        /// <param name="links">Links实例对象</param>
        /// <returns>影响记录行数</returns>
        int Delete(Links links);
    }
}
