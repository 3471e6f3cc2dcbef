/*
 * Singleton business facade over the BaseData DAO. Each public method builds the input the DAO
 * expects, either a Hashtable of named parameters or a BaseData probe with only the search fields
 * set, and returns the DAO result unchanged. The instance is created lazily on first access to
 * Instance, and its constructor binds the DAO singleton, so every caller shares one DAO.
 * Exceptions are rethrown as they are, so callers see the DAO's failures directly.
 */
using System.Collections;
using System.Collections.Generic;
using PELNODEX.Model;
using PELNODEX.DAL;
using PELNODEX.DAL.Interface;
using IBatisNet.DataAccess;

namespace PELNODEX.BLL
{
    /// <summary>
    /// BaseData业务逻辑
    /// </summary>
    public class BaseDataBLL
    {

        /// <summary>
        /// DaoManager
        /// </summary>
        private IDaoManager daoManager = ServiceConfig.Instance.DaoManager;

        /// <summary>
        /// 数据库访问接口
        /// </summary>
        private IBaseDataDao dao = null;

        /// <summary>
        /// 构造方法
        /// </summary>
        private BaseDataBLL()
        {
            // The DAO is fetched once here, and every method below relies on this field being set.
            dao = DAL.Dao.BaseDataSqlMapDao.Instance;
        }

        /// <summary>
        /// Holds the single shared instance and stays null until Instance is first read.
        /// </summary>
        private static BaseDataBLL instance = null;
        /// <summary>
        /// Lock object used only by the Instance getter.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// 实例
        /// </summary>
        public static BaseDataBLL Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test under the lock stops two first callers from each building
                // one.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new BaseDataBLL();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// 取数据库记录集总数
        /// </summary>
        /// <returns>数据库记录集总数</returns>
        public int GetMaxCounts()
        {
            try
            {
                // The catch blocks in this class rethrow with a bare throw, which keeps the
                // original stack trace.
                int result = dao.GetMaxCounts();
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 取数据库记录列表，全表查询
        /// </summary>
        /// <returns>数据库记录列表</returns>
        public IList<BaseData> GetList()
        {
            try
            {
                IList<BaseData> result = dao.GetList();
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 取数据库记录列表，根据DataID条件查询
        /// </summary>
        /// <returns>数据库记录列表</returns>
        public IList<BaseData> GetListByDataID(string dataID)
        {
            try
            {
                // The Hashtable key names must match the parameter names used by the DAO's mapped
                // statement.
                Hashtable hashtable = new Hashtable();
                hashtable.Add("DataID", dataID);
                IList<BaseData> result = dao.GetListByDataID(hashtable);
                return result;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 条件查询
        /// </summary>
        /// <param name="TopCounts">返回行数</param>
        /// <param name="basedata">业务实体</param>
        /// <returns>数据库记录</returns>
        private IList<BaseData> GetListByParameters(object TopCounts, BaseData basedata)
        {
            try
            {
                Hashtable hashtable = new Hashtable();
                // This private helper sends the row limit under the key TopCounts.
                hashtable.Add("TopCounts", TopCounts);
                IList<BaseData> result = dao.GetListByParameters(hashtable);
                return result;
            }
            catch
            {
                throw;
            }
        }

        public IList<BaseData> GetListByDataKey(string dataKey)
        {
            try
            {
                // Reuses the DAO's general parameter query with DataKey as the only key, so the
                // filtering depends on which keys that statement tests.
                Hashtable hashtable = new Hashtable();
                hashtable.Add("DataKey", dataKey);
                IList<BaseData> result = dao.GetListByParameters(hashtable);
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据主键查找数据库记录
        /// </summary>
        /// <param name="dataid">主键</param>
        /// <returns>业务实体</returns>
        public BaseData GetDetail(string dataid)
        {
            try
            {
                // A BaseData with only DataID set serves as the search probe. The two-argument
                // GetDetail below uses the same DAO call with DataKey and DataValue instead.
                BaseData search = new BaseData();
                search.DataID = dataid;
                return dao.GetDetail(search);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 添加新记录
        /// </summary>
        /// <param name="basedata">业务实体</param>
        /// <returns>主键</returns>
        public object Add(BaseData basedata)
        {
            try
            {
                // Returns whatever key the DAO's insert yields, with no validation here.
                return dao.Add(basedata);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="basedata">业务实体</param>
        /// <returns>影响行数</returns>
        public int Update(BaseData basedata)
        {
            try
            {
                return dao.Update(basedata);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据主键删除记录
        /// </summary>
        /// <param name="dataid">主键</param>
        /// <returns>影响行数</returns>
        public int Delete(string dataid)
        {
            try
            {
                // Deletes by primary key. The overload taking a BaseData hands the whole entity to
                // the DAO.
                return dao.Delete(dataid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="basedata">业务实体</param>
        /// <returns>影响行数</returns>
        public int Delete(BaseData basedata)
        {
            try
            {
                return dao.Delete(basedata);
            }
            catch
            {
                throw;
            }
        }

        public ArrayList GetKeyList()
        {
            try
            {
                // Returns the DAO's untyped ArrayList unchanged.
                return dao.GetKeyList();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据键值对查找数据库记录
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <returns>业务实体</returns>
        public BaseData GetDetail(string key, string value)
        {
            try
            {
                BaseData search = new BaseData();
                // Both key and value are set on the probe, so the one GetDetail statement also
                // serves lookups by key/value pair.
                search.DataKey = key;
                search.DataValue = value;
                return dao.GetDetail(search);
            }
            catch
            {
                throw;
            }
        }

    }
}
