/*
 * Business layer for keywords, held as a lazily created singleton around the Keyword DAO. Lookups
 * build a probe Keyword with one property set, so the same DAO GetDetail serves searches by id and
 * by content. AddKey uses that lookup to reuse an existing keyword before creating one. It also
 * calls other BLL singletons: ServiceKeyRelaBLL supplies the key ids linked to a service, and
 * ServiceCategoryBLL resolves a category before the hot-keyword query. Exceptions are rethrown
 * unchanged.
 */
using System;
using System.Collections.Generic;
using IBatisNet.DataAccess;
using PELNODEX.DAL;
using System.Collections;
using PELNODEX.Model;
using PELNODEX.Common.Enum;

namespace PELNODEX.BLL
{
    public class KeywordBLL
    {
        //得到一个对象实体
        private IDaoManager daoManager = ServiceConfig.Instance.DaoManager;
        /// <summary>
        /// Filled by the private constructor; all lookups, inserts and the hot-keyword query go
        /// through it.
        /// </summary>
        PELNODEX.DAL.Interface.IKeywordDao dao = null;
        #region 构造函数
        private KeywordBLL()
        {
            dao = PELNODEX.DAL.Dao.KeywordSqlMapDao.Instance;
        }
        #endregion
        #region 单例模式
        //静态实例
        private static KeywordBLL instance = null;
        //静态只读实例，用于lock
        private static readonly object syncRoot = new object();
        /// <summary>
        ///获取业务逻辑层唯一的实例
        /// </summary>
        public static KeywordBLL Instance
        {
            get
            {
                // Null is checked before and again inside the lock, so concurrent first calls
                // still produce a single KeywordBLL.
                if (instance == null)//第一重检查
                {
                    lock (syncRoot)
                    {
                        if (instance == null)//第二重检查
                        {
                            instance = new KeywordBLL();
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
        public IList<Keyword> GetList()
        {
            try
            {
                IList<Keyword> list = dao.GetList();
                return list;
            }
            catch
            {
                throw;
            }
        }

        private IList<Keyword> GetListByParameters(Object TopCounts, Keyword keyword)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("TopCounts", TopCounts);
                IList<Keyword> list = dao.GetListByParameters(ht);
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
        public Keyword GetDetail(string keyid)
        {
            try
            {
                // Only KeyID is set on the probe; how the DAO matches it is decided by its
                // GetDetail mapping.
                Keyword keyword = new Keyword();
                keyword.KeyID = keyid;
                Keyword detail = dao.GetDetail(keyword);
                return detail;
            }
            catch
            {
                throw;
            }
        }

        public Keyword GetDetailByContent(string key)
        {
            try
            {
                // Same DAO call as GetDetail, but with only Content set, so a keyword can be found
                // by its text.
                Keyword keyword = new Keyword();
                keyword.Content = key;
                Keyword detail = dao.GetDetail(keyword);
                return detail;
            }
            catch
            {
                throw;
            }
        }

        public object Add(Keyword keyword)
        {
            try
            {
                return dao.Add(keyword);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the id of the keyword matching the passed object, creating the keyword first if
        /// none is found. A call that finds a match returns that match's KeyID and inserts nothing.
        /// </summary>
        public string AddKey(Keyword keyword)
        {
            try
            {
                Keyword key = dao.GetDetail(keyword);
                if (key != null)
                {
                    return key.KeyID; 
                }

                // New keyword: a fresh GUID id, active and not-deleted flags, and all four dates
                // set to now. The method returns this GUID after the insert, not the DAO's return
                // value.
                keyword.KeyID = Guid.NewGuid().ToString();
                keyword.State = (int)mellerexState.Active;
                keyword.IsDel = (int)mellerexDel.NoDel;
                keyword.CreateDate = DateTime.Now;
                keyword.UpdateDate = DateTime.Now;
                keyword.BeginDate = DateTime.Now;
                keyword.EndDate = DateTime.Now;

                dao.Add(keyword);

                return keyword.KeyID;
            }
            catch
            {
                throw;
            }
        }

        public int Update(Keyword keyword)
        {
            try
            {
                int iRow = dao.Update(keyword);
                return iRow;
            }
            catch
            {
                throw;
            }
        }

        public int Delete(string keyid)
        {
            try
            {

                int iRow = dao.Delete(keyid);
                return iRow;
            }
            catch
            {
                throw;
            }
        }

        public int Delete(Keyword keyword)
        {
            try
            {

                int iRow = dao.Delete(keyword);
                return iRow;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据serviceId取得关键字
        /// </summary>
        /// <param name="serviceId"></param>
        /// <returns></returns>
        public IList<Keyword> GetKeyListByServiceId(string serviceId)
        {
            try
            {
                IList<Keyword> result = new List<Keyword>();
                Keyword keyword = null;

                //1、读取关键字列表
                IList<ServiceKeyRela> list = ServiceKeyRelaBLL.Instance.GetKeysByServiceID(null,serviceId);

                // Runs one GetDetail query per relation, in the relation list's order. The result
                // holds exactly what GetDetail returns for each id, so a relation whose keyword is
                // not found adds the DAO's no-match result, such as null.
                foreach (ServiceKeyRela item in list)
                {
                    keyword = new Keyword();
                    keyword = this.GetDetail(item.KeyID);

                    result.Add(keyword);
                }

                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据行业获取推荐关键字
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public IList<string> GetHotKeyByCategory(string category)
        {
            try
            {
                // The category argument may be an id or a name; GetCategoryByIDOrCode tries
                // CategoryID first and then CategoryName.
                ServiceCategory sc = ServiceCategoryBLL.Instance.GetCategoryByIDOrCode(category);
                if (sc != null)
                {
                    // The Hashtable keys, categoryID and topCounts, must match the parameter names
                    // used in the DAO's GetHotKey statement; the count passed is 10.
                    Hashtable ht = new Hashtable();
                    ht.Add("categoryID", sc.CategoryID);
                    ht.Add("topCounts", 10);
                    return dao.GetHotKey(ht);
                }
                // An unresolved category gives null, not an empty list, so callers must check for
                // null before iterating.
                return null;
            }
            catch
            {
                throw;
            }
        }

        public IList<string> GetHotestKey()
        {
            try
            {
                // Same GetHotKey call and count of 10 as GetHotKeyByCategory, but with no category
                // lookup and no categoryID entry in the parameters.
                Hashtable ht = new Hashtable();
                ht.Add("topCounts", 10);
                return dao.GetHotKey(ht);
            }
            catch
            {
                throw;
            }
        }
    }
}
