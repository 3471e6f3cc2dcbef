using System.Collections.Generic;
using PELNODEX.Model;

namespace PELNODEX.DAL.Interface
{
    /// <summary>
    /// 描述:BulletinDao 数据访问接口.
    /// </summary>	
    public interface IBulletinDao
    {
      
        /// <summary>
        /// 获取news实例对象
        /// </summary>
        /// <param name="bulletinid">bulletinid</param>
        /// <returns>news实体对象</returns>
        Bulletin GetDetail(string bulletinid);

        /// <summary>
        /// 取bulletinlist列表
        /// </summary>
        /// <returns></returns>
        IList<Bulletin> GetList();

        /// <summary>
        /// 取bulletinlist列表
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        IList<Bulletin> GetListByParams(object objParameters);

          /// <summary>
        /// 新增一个新的news实体
        /// </summary>
        /// <param name="bulletin">bulletin</param>
        /// <returns>新行记录标识</returns>
        object Add(Bulletin bulletin);

        /// <summary>
        /// 更新news实例
        /// </summary>
        /// <param name="bulletin">bulletin</param>
        /// <returns>影响记录行数</returns>
        int Update(Bulletin bulletin);

        /// <summary>
        /// 删除news实例
        /// </summary>
        /// <param name="bulletinid">bulletinid</param>
        /// <returns>影响记录行数</returns>
        int Delete(string bulletinid);

        /// <summary>
        ///  分页取bulletinlist数据集
        /// </summary>
        /// <param name="parameterObject"></param>
        /// <returns></returns>
        IList<Bulletin> GetPagedList(object parameterObject);
    }
}
