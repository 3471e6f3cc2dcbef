using System.Collections.Generic;
using PELNODEX.Model;

namespace PELNODEX.DAL.Interface
{
    /// <summary>
    /// 描述:GBADDao 数据访问接口.
    /// </summary>	
    public interface IGBADDao
    {
        /// <summary>
        /// 获取总记录条数
        /// </summary>
        /// <returns></returns>
        int GetMaxCounts();

        /// <summary>
        /// 获取该表所有记录
        /// </summary>
        /// <returns>GBAD entity</returns>
        IList<GBAD> GetList();

        /// <summary>
        /// 获取一个GBAD实例对象
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        IList<GBAD> GetListByParameters(object objParameters);

        /// <summary>
        /// 根据父CODE获取该表所有记录
        /// </summary>
        /// <returns>GBAD entity</returns>
        IList<GBAD> GetListByADParentCode(string parentCode);

        /// <summary>
        /// 获取广告信息
        /// </summary>
        /// <param name="adid">adid</param>
        /// <returns>GBAD实体对象</returns>
        GBAD GetDetail(string adid);
        
        /// <summary>
        /// 新增一个新的GBAD实体
        /// </summary>
        /// <param name="gbad">gbad</param>
        /// <returns>新行记录标识</returns>
        object Add(GBAD gbad);

        /// <summary>
        /// 更新GBAD实例
        /// </summary>
        /// <param name="gbad">gbad</param>
        /// <returns>影响记录行数</returns>
        int Update(GBAD gbad);

        /// <summary>
        /// 删除GBAD实例
        /// </summary>
        /// <param name="adid">adid</param>
        /// <returns>影响记录行数</returns>
        int Delete(string adid);

        /// <summary>
        /// 删除GBAD实例
        /// </summary>
        /// <param name="gbad">GBAD实例对象</param>
        /// <returns>影响记录行数</returns>
        int Delete(GBAD gbad);

        /// <summary>
        /// 取轮换广告
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        GBAD GetDetailByCode(string code);
    }
}
