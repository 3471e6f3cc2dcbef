using System.Collections.Generic;
using PELNODEX.Model;

namespace PELNODEX.DAL.Interface
{
    /// <summary>
    /// 描述:ExtraServiceDao 数据访问接口.
    /// </summary>	
    public interface IExtraServiceDao
    {
        /// <summary>
        /// 获取总记录条数
        /// </summary>
        /// <returns></returns>
        int GetMaxCounts();

        /// <summary>
        /// 获取该表所有记录
        /// </summary>
        /// <returns>ExtraService entity</returns>
        IList<ExtraService> GetList();

        /// <summary>
        /// 获取一个ExtraService实例对象
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        IList<ExtraService> GetListByParameters(object objParameters);

        /// <summary>
        /// 获取增补服务详细信息
        /// </summary>
        /// <param name="extraid">extraid</param>
        /// <returns>ExtraService实体对象</returns>
        ExtraService GetDetail(string extraid);

        /// <summary>
        /// 新增一个新的ExtraService实体
        /// </summary>
        /// <param name="extraservice">extraservice</param>
        /// <returns>新行记录标识</returns>
        object Add(ExtraService extraservice);

        /// <summary>
        /// 更新ExtraService实例
        /// </summary>
        /// <param name="extraservice">extraservice</param>
        /// <returns>影响记录行数</returns>
        int Update(ExtraService extraservice);

        /// <summary>
        /// 删除ExtraService实例
        /// </summary>
        /// <param name="extraid">extraid</param>
        /// <returns>影响记录行数</returns>
        int Delete(string extraid);

        /// <summary>
        /// 删除ExtraService实例
        /// </summary>
        /// <param name="extraservice">ExtraService实例对象</param>
        /// <returns>影响记录行数</returns>
        int Delete(ExtraService extraservice);

        /// <summary>
        /// 判断增补报单是否存在
        /// </summary>
        /// <param name="service"></param>
        /// <returns></returns>
        bool isExists(ExtraService service);
    }
}
