using System.Collections.Generic;
using PELNODEX.Model;

namespace PELNODEX.DAL.Interface
{
    /// <summary>
    /// 描述:BlackListDao 数据访问接口.
    /// </summary>	
    public interface IBlackListDao
    {
        /// <summary>
        /// 获取总记录条数
        /// </summary>
        /// <returns></returns>
        int GetMaxCounts();

        /// <summary>
        /// 获取该表所有记录
        /// </summary>
        /// <returns>BlackList entity</returns>
        IList<BlackList> GetList();

        /// <summary>
        /// 获取一个BlackList实例对象
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        IList<BlackList> GetListByParameters(object objParameters);

        /// <summary>
        /// 获取BlackList实例对象
        /// </summary>
        /// <param name="bl"></param>
        /// <returns></returns>
        BlackList GetDetail(BlackList bl);

        /// <summary>
        /// 新增一个新的BlackList实体
        /// </summary>
        /// <param name="blacklist">blacklist</param>
        /// <returns>新行记录标识</returns>
        object Add(BlackList blacklist);

        /// <summary>
        /// 更新BlackList实例
        /// </summary>
        /// <param name="blacklist">blacklist</param>
        /// <returns>影响记录行数</returns>
        int Update(BlackList blacklist);

        /// <summary>
        /// 删除BlackList实例
        /// </summary>
        /// <param name="listid">listid</param>
        /// <returns>影响记录行数</returns>
        int Delete(string listid);

        /// <summary>
        /// 删除BlackList实例
        /// </summary>
        /// <param name="blacklist">BlackList实例对象</param>
        /// <returns>影响记录行数</returns>
        int Delete(BlackList blacklist);
    }
}
