using PELNODEX.Model;

namespace PELNODEX.DAL.Interface
{
    /// <summary>
    /// 描述:MenuDao 数据访问接口.
    /// </summary>	
    public interface IMenuDao
    {
        /// <summary>
        /// 获取总记录条数
        /// </summary>
        /// <returns></returns>
        int GetMaxCounts();

        /// <summary>
        /// 获取该表所有记录
        /// </summary>
        /// <returns>Menu entity</returns>
        System.Collections.Generic.IList<Menu> GetList();

        /// <summary>
        /// 获取一个Menu实例对象
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        System.Collections.Generic.IList<Menu> GetListByParameters(object objParameters);

        /// <summary>
        /// 获取菜单实例对象
        /// </summary>
        /// <param name="menuid">menuid</param>
        /// <returns>Menu实体对象</returns>
        Menu GetDetail(string menuid);

        /// <summary>
        /// 新增一个新的Menu实体
        /// </summary>
        /// <param name="menu">menu</param>
        /// <returns>新行记录标识</returns>
        object Add(Menu menu);

        /// <summary>
        /// 更新Menu实例
        /// </summary>
        /// <param name="menu">menu</param>
        /// <returns>影响记录行数</returns>
        int Update(Menu menu);

        /// <summary>
        /// 删除Menu实例
        /// </summary>
        /// <param name="menuid">menuid</param>
        /// <returns>影响记录行数</returns>
        int Delete(string menuid);

        /// <summary>
        /// 删除Menu实例
        /// </summary>
        /// <param name="menu">Menu实例对象</param>
        /// <returns>影响记录行数</returns>
        int Delete(Menu menu);
    }
}
