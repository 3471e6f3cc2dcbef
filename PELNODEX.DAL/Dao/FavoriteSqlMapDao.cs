/*
 * Provides favorite records through fixed statement ids executed by the inherited BaseSqlMapDao
 * helpers, from a single lazily created instance exposed by Instance. Besides plain lookups and
 * writes, it offers a paged list driven by a NetPager and a per-service count. Unlike the other
 * record types here, Delete takes only a whole Favorite and passes that object, not an id, to its
 * statement.
 */
using System;
using System.Collections.Generic;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// FavoriteDao 的摘要说明。
    /// </summary>
    public class FavoriteSqlMapDao : BaseSqlMapDao, IFavoriteDao
    {
        /// <summary>
        /// Shared instance, created on first access to Instance and then returned to all callers.
        /// </summary>
        private static FavoriteSqlMapDao instance = null;
        private static object syncRoot = new Object();

        private FavoriteSqlMapDao()
        {
        }

        public static IFavoriteDao Instance
        {
            get
            {
                if (instance == null)
                {
                    // The lock is taken only while the instance is still missing, so it costs
                    // nothing once creation is done.
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new FavoriteSqlMapDao();
                    }
                }
                return instance;
            }
        }

        #region IFavoriteDao 成员
        /// <summary>
        /// 获取Favorite数量
        /// </summary>
        /// <returns></returns>
        public int GetMaxCounts()
        {
            try
            {
                // Unboxed directly to int; a null or non-int count from the statement throws
                // rather than yielding 0.
                return (int)ExecuteQueryForObject("SelectFavoriteByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取Favorite集
        /// </summary>
        /// <returns></returns>
        public IList<Favorite> GetList()
        {
            try
            {
                return ExecuteQueryForList<Favorite>("SelectFavorite", null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据条件参数获取Favorite集
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        public IList<Favorite> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<Favorite>("SelectFavoriteByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据FavoriteID获取Favorite对象
        /// </summary>
        /// <param name="favoriteid"></param>
        /// <returns></returns>
        public Favorite GetDetail(String favoriteid)
        {
            try
            {
                // Runs the GetList statement with a favorite id instead of null; the statement
                // decides how the id narrows the rows.
                return ExecuteQueryForObject<Favorite>("SelectFavorite", favoriteid);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 插入Favorite
        /// </summary>
        /// <param name="favorite"></param>
        /// <returns></returns>
        public object Add(Favorite favorite)
        {
            try
            {
                return ExecuteInsert("InsertFavorite", favorite);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 更新Favorite
        /// </summary>
        /// <param name="favorite"></param>
        /// <returns></returns>
        public int Update(Favorite favorite)
        {
            try
            {
                return ExecuteUpdate("UpdateFavorite", favorite);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除Favorite
        /// </summary>
        /// <param name="favorite"></param>
        /// <returns></returns>
        public int Delete(Favorite favorite)
        {
            try
            {
                // The whole Favorite is the parameter, so the statement may match on several of
                // its properties, not just an id. A null favorite reaches the helper as null
                // rather than failing here.
                return ExecuteDelete("DeleteFavorite", favorite);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取收藏分页列表
        /// </summary>
        /// <param name="pager"></param>
        /// <returns></returns>
        public IList<Favorite> GetPagedList(NetPager pager)
        {
            try
            {
                // The NetPager is passed as the statement's parameter and nothing here inspects
                // it, so any paging values must be set on it before the call.
                return ExecuteQueryForList<Favorite>("GetPagedFavoriteList", pager);
            }
            catch { throw; }
        }
        /// <summary>
        /// 获取服务被收藏数量
        /// </summary>
        /// <param name="serviceId"></param>
        /// <returns></returns>
        public int GetSFavCountByServiceId(string serviceId)
        {
            try
            {
                // Returns the count for one service id, unboxed to int. A null result throws here,
                // so the statement has to return a number even when nothing matches.
                return (int)ExecuteQueryForObject("SelectFavCountByServiceId", serviceId);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
