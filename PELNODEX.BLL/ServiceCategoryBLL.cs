/*
 * Business layer for service categories, held as a lazily created singleton around its DAO.
 * Besides plain forwarding, it adds a lookup that accepts either an id or a name, and an Add that
 * reuses a matching category instead of inserting another. It also returns a filtered list of
 * active, not-deleted categories. KeywordBLL calls GetCategoryByIDOrCode to resolve a category for
 * hot keywords. Exceptions reach callers unchanged.
 */
using System;
using System.Collections.Generic;
using IBatisNet.DataAccess;
using PELNODEX.DAL;
using System.Collections;
using PELNODEX.Model;

namespace PELNODEX.BLL
{
    public class ServiceCategoryBLL
    {
        //得到一个对象实体
        private IDaoManager daoManager = ServiceConfig.Instance.DaoManager;
        /// <summary>
        /// Set by the private constructor from the DAO's Instance property; every method below uses
        /// it.
        /// </summary>
        PELNODEX.DAL.Interface.IServiceCategoryDao dao = null;
        #region 构造函数
        private ServiceCategoryBLL()
        {
            dao = PELNODEX.DAL.Dao.ServiceCategorySqlMapDao.Instance;
        }
        #endregion
        #region 单例模式
        //静态实例
        private static ServiceCategoryBLL instance = null;
        //静态只读实例，用于lock
        private static readonly object syncRoot = new object();
        /// <summary>
        ///获取业务逻辑层唯一的实例
        /// </summary>
        public static ServiceCategoryBLL Instance
        {
            get
            {
                // Once created, the instance is returned without locking; the repeated test under
                // syncRoot keeps a race between first callers from building two instances.
                if (instance == null)//第一重检查
                {
                    lock (syncRoot)
                    {
                        if (instance == null)//第二重检查
                        {
                            instance = new ServiceCategoryBLL();
                        }
                    }
                }
                return instance;
            }
        }
        #endregion

        /// <summary>
        /// 得到本系统的总词条数
        /// </summary>
        public int GetMaxCounts()
        {
            try
            {
                int iMaxRow = dao.GetMaxCounts();
                return iMaxRow;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据过滤条件取得词条的前几行
        /// 如果过滤条件类和总行数均为空则返回整个表
        /// </summary>
        public IList<ServiceCategory> GetList()
        {
            try
            {
                IList<ServiceCategory> list = dao.GetList();
                return list;
            }
            catch
            {
                throw;
            }
        }

        private IList<ServiceCategory> GetListByParameters(Object TopCounts, ServiceCategory servicecategory)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("TopCounts", TopCounts);
                IList<ServiceCategory> list = dao.GetListByParameters(ht);
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 返回一个用键值为关键字的对象
        /// 键值字段是主关键字
        /// 因此只可能有一条记录
        /// </summary>
        public ServiceCategory GetDetail(string categoryid)
        {
            try
            {
                ServiceCategory servicecategory = new ServiceCategory();
                servicecategory.CategoryID = categoryid;
                ServiceCategory detail = dao.GetDetail(servicecategory);
                return detail;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Tries the argument as a CategoryID and, only when that finds nothing, as a CategoryName.
        /// An argument that is a name therefore costs two DAO queries, and null is returned when
        /// neither matches.
        /// </summary>
        public ServiceCategory GetCategoryByIDOrCode(string category)
        {
            try
            {
                ServiceCategory sc = new ServiceCategory();
                sc.CategoryID = category;
                ServiceCategory result = dao.GetDetail(sc);
                if (result == null)
                {
                    // A fresh probe is used so the CategoryID from the first attempt is not also
                    // set during the name search.
                    ServiceCategory s = new ServiceCategory();
                    s.CategoryName = category;
                    result = dao.GetDetail(s); 
                }
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a CategoryID string, typed as object, on both paths: the existing category's id
        /// when the DAO finds a match for the passed object, otherwise a new GUID after the insert.
        /// </summary>
        public object Add(ServiceCategory category)
        {
            try
            {
                ServiceCategory sc = dao.GetDetail(category);
                if (sc != null)
                {
                    return sc.CategoryID; 
                }

                // New category: id, not-deleted and active flags, and all four dates are set here,
                // overwriting any values the caller supplied.
                category.CategoryID = Guid.NewGuid().ToString();
                category.IsDel = (int)Common.Enum.mellerexDel.NoDel;
                category.State = (int)Common.Enum.mellerexState.Active;

                category.CreateDate = DateTime.Now;
                category.UpdateDate = DateTime.Now;
                category.BeginDate = DateTime.Now;
                category.EndDate = DateTime.Now;

                dao.Add(category);

                return category.CategoryID;
            }
            catch
            {
                throw;
            }
        }

        public int Update(ServiceCategory servicecategory)
        {
            try
            {
                int iRow = dao.Update(servicecategory);
                return iRow;
            }
            catch
            {
                throw;
            }
        }

        public int Delete(string categoryid)
        {
            try
            {

                int iRow = dao.Delete(categoryid);
                return iRow;
            }
            catch
            {
                throw;
            }
        }

        public int Delete(ServiceCategory servicecategory)
        {
            try
            {

                int iRow = dao.Delete(servicecategory);
                return iRow;
            }
            catch
            {
                throw;
            }
        }

        //新增：json种类列表
        public string GetJsonList()
        {
            // The JSON text comes from the DAO and is returned as it is.
            return dao.GetJsonList();
        }

        public IList<ServiceCategory> GetActiveList()
        {
            try
            {
                // The two entries carry the active and not-deleted values as the list filter; the
                // keys state and isDel must match the names used in the DAO's GetListByParameters
                // statement.
                Hashtable ht = new Hashtable();
                ht.Add("state",(int)Common.Enum.mellerexState.Active);
                ht.Add("isDel",(int)Common.Enum.mellerexDel.NoDel);
                return dao.GetListByParameters(ht);
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
