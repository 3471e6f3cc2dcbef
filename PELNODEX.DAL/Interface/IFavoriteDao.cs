using System.Collections.Generic;
using PELNODEX.Model;

namespace PELNODEX.DAL.Interface
{
    /// <summary>
    /// 描述:FavoriteDao 数据访问接口.
    /// </summary>	
    public interface IFavoriteDao
    {
        /// <summary>
        /// 获取总记录条数
        /// </summary>
        /// <returns></returns>
        int GetMaxCounts();

        /// <summary>
        /// 获取该表所有记录
        /// </summary>
        /// <returns>Favorite entity</returns>
        IList<Favorite> GetList();

        /// <summary>
        /// 获取一个Favorite实例对象
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        IList<Favorite> GetListByParameters(object objParameters);

        /// <summary>
        /// 获取收藏信息
        /// </summary>
        /// <param name="favoriteid">favoriteid</param>
        /// <returns>Favorite实体对象</returns>
        Favorite GetDetail(string favoriteid);
        
        /// <summary>
        /// 新增一个新的Favorite实体
        /// </summary>
        /// <param name="favorite">favorite</param>
        /// <returns>新行记录标识</returns>
        object Add(Favorite favorite);

        /// <summary>
        /// 更新Favorite实例
        /// </summary>
        /// <param name="favorite">favorite</param>
        /// <returns>影响记录行数</returns>
        int Update(Favorite favorite);

        /// <summary>
        /// 删除Favorite实例
        /// </summary>
        /// <param name="favorite">Favorite实例对象</param>
        /// <returns>影响记录行数</returns>
        int Delete(Favorite favorite);

        /// <summary>
        /// 分页获取收藏列表
        /// </summary>
        /// <param name="pager"></param>
        /// <returns>Favorite实体对象</returns>
        IList<Favorite> GetPagedList(NetPager pager);
        /// <summary>
        /// Counts favorites for a single service identifier, unlike GetMaxCounts, which takes no
        /// filter.
        /// </summary>
        int GetSFavCountByServiceId(string serviceId);
    }
}
