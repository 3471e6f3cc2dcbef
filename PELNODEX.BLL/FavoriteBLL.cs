/*
 * Business layer for users' favorites of exchange items: a lazily created singleton forwards
 * reads, updates and deletes to the favorite DAO. Only Add runs inside a transaction, taken from
 * the shared DAO manager, and it stamps active, not-deleted and timestamp defaults before
 * inserting. Contain answers whether a user has favorited a service by querying with a probe
 * entity. GetPagedFavoriteServiceList pages favorites through the DAO and hands the page to
 * ServiceInfoBLL, which turns it into service records. DAO errors are rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using IBatisNet.DataAccess;
using PELNODEX.DAL;
using PELNODEX.DAL.Dao;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using PELNODEX.Common.Enum;

namespace PELNODEX.BLL
{
    /// <summary>
    /// Favorite业务类
    /// </summary>
    public class FavoriteBLL
    {
        /// <summary>
        /// The DAO manager from the shared service configuration; Add uses it to begin, commit or
        /// roll back its transaction.
        /// </summary>
        private IDaoManager daoManager = ServiceConfig.Instance.DaoManager;

        private IFavoriteDao dao = null;

        private static FavoriteBLL instance = null;

        private static object syncRoot = new object();

        /// <summary>
        /// 基础构造函数		
        /// </summary>

        private FavoriteBLL()
        {
           
             // Every method calls through this DAO, which is set once here when the singleton is
             // built.
             dao = FavoriteSqlMapDao.Instance;
        }

        #region 单件实现
        /// <summary>
        /// 单件实现
        /// </summary>
        /// <value>The instance.</value>
        public static FavoriteBLL Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new FavoriteBLL();
                        }
                    }
                }
                return instance;
            }
        }
        #endregion


        /// <summary>
        /// 获取符合条件的总数
        /// </summary>
        public int GetMaxCounts()
        {
            try
            {
                int result = dao.GetMaxCounts();
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 获取Favorite实体列表
        /// </summary>
        /// <returns>Favorite实体列表</returns>
        public IList<Favorite> GetList()
        {
            try
            {

                IList<Favorite> infolist = dao.GetList();



                return infolist;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 根据参数，获取Favorite实体列表
        /// </summary>
        /// <param name="favorite">实体对象</param>
        /// <returns>Favorite实体对象列表</returns>
        private IList<Favorite> GetListByParameters(Favorite favorite)
        {
            try
            {
                // Query by example: the DAO receives the entity itself as its criteria.
                IList<Favorite> infolist = dao.GetListByParameters(favorite);

                return infolist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据详细信息，获取Favorite实体
        /// </summary>
        /// <param name="favoriteid">实体对象的主键值</param>
        /// <returns>Favorite实体对象</returns>
        public Favorite GetDetail(string favoriteid)
        {
            try
            {
                return dao.GetDetail(favoriteid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 添加Favorite
        /// </summary>
        /// <param name="favorite">实体对象</param>
        /// <returns>成功:1,变化的行数;失败:小于等于0的数</returns>
        public object Add(Favorite favorite)
        {
            try
            {
                // The insert runs inside a transaction opened here and closed either by the commit
                // below or by the rollback in the catch block.
                daoManager.BeginTransaction();

              #region 初始化默认值

                // These defaults overwrite caller values, so each new favorite starts active and
                // not deleted, with all four dates taken from separate DateTime.Now reads.
                favorite.State = (int)mellerexState.Active;

                favorite.IsDel = (int)mellerexDel.NoDel;
                
                favorite.CreateDate = DateTime.Now;
                
                favorite.UpdateDate = DateTime.Now;
                
                favorite.BeginDate = DateTime.Now;
                
                favorite.EndDate = DateTime.Now;
           #endregion 

                object returnObject = dao.Add(favorite);
                // Committed only after the insert returns; the insert result is then passed back.
                daoManager.CommitTransaction();
                return returnObject;
            }
            catch
            {
                // On any failure the open transaction is rolled back before the exception is
                // rethrown to the caller.
                daoManager.RollBackTransaction();

                throw;
            }
        }


        /// <summary>
        /// 更新Favorite
        /// </summary>
        /// <param name="favorite">实体对象</param>
        /// <returns>成功:1,变化的行数;失败:小于等于0的数</returns>
        public int Update(Favorite favorite)
        {
            try
            {
                return dao.Update(favorite);
            }   
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 删除Favorite
        /// </summary>
        /// <param name="favoriteid">实体对象的主键值</param>
        /// <returns>成功:1,变化的行数;失败:小于等于0的数</returns>
        public int Delete(string favoriteid)
        {
            try
            {
                // Builds a probe holding only FavoriteID and passes it to the entity overload of
                // the DAO delete.
                Favorite favorite = new Favorite();
                favorite.FavoriteID = favoriteid;

                return dao.Delete(favorite);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// 删除Favorite
        /// </summary>
        /// <param name="favorite">实体对象</param>
        /// <returns>成功:1,变化的行数;失败:小于等于0的数</returns>
        public int Delete(Favorite favorite)
        {
            try
            {
                return dao.Delete(favorite);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// 兑换商品是否已收藏
        /// </summary>
        public bool Contain(string serviceID,string userID)
        {
            try
            {
                PELNODEX.Model.Favorite fav = new Model.Favorite();
                fav.ServiceID = serviceID;
                fav.UserID = userID;
                // True when the DAO query with this probe returns at least one favorite, so
                // duplicates still give true and no match gives false.
                return dao.GetListByParameters(fav).Count>0;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据条件查询分页后的收藏的兑换商品列表
        /// </summary>
        public IList<ServiceInfo> GetPagedFavoriteServiceList(NetPager pager)
        {
            try
            {
               // The pager carries the caller's paging and filter settings, and ServiceInfoBLL
               // then maps the page of favorites to service records, so the result holds
               // ServiceInfo entries, not Favorite entries.
               IList<Favorite> favList= dao.GetPagedList(pager);
               return ServiceInfoBLL.Instance.GetServiceByFavoriteList(favList);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 会员推荐人数
        /// </summary>
        public int GetSFavCountByServiceId(string serviceId)
        {
            try
            {
                // Passed straight to the DAO, which returns the count for this service ID.
                return dao.GetSFavCountByServiceId(serviceId);
            }
            catch(Exception)
            {
                throw;
            }

        }
    }
}
