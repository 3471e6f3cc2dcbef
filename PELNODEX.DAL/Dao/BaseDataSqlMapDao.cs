/*
 * Provides data access for BaseData records through a single shared instance, each method passing
 * one named iBATIS mapped statement and its parameter to the helpers inherited from BaseSqlMapDao.
 * Callers get the object through Instance, then call count, list, detail, insert, update or delete
 * in any order. Nothing but the instance itself is kept between calls, and every catch block
 * rethrows the original exception with its stack trace.
 */
using System.Collections.Generic;

using PELNODEX.DAL;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using PELNODEX.DAL.Handler;

using IBatisNet.DataMapper;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// BaseDataSqlMapDao 的摘要说明.
    /// </summary>	
    public class BaseDataSqlMapDao : BaseSqlMapDao, IBaseDataDao
    {
        private BaseDataSqlMapDao() { }

        #region 单件实现

        /// <summary>
        /// Created on the first read of Instance and then shared by all callers; the private
        /// constructor leaves Instance as the only way to get one.
        /// </summary>
        private static IBaseDataDao instance = null;
        private static object syncRoot = new object();

        public static IBaseDataDao Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // This second check, inside the lock, means two threads that both saw null
                        // at the outer check still create only one object.
                        if (instance == null)
                        {
                            instance = new BaseDataSqlMapDao();
                        }
                    }
                }
                return instance;
            }
        }
        #endregion

        public int GetMaxCounts()
        {
            try
            {
                // The result is unboxed with a direct cast, so the statement must return a boxed
                // Int32; a null or a value of another numeric type makes this cast throw.
                return (int)ExecuteQueryForObject("SelectBaseDataByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }

        public IList<BaseData> GetList()
        {
            try
            {
                return ExecuteQueryForList<BaseData>("SelectBaseData", null);
            }
            catch
            {
                throw;
            }
        }

        public IList<BaseData> GetListByDataID(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<BaseData>("SelectBaseDataByDataID", objParameters);
            }
            catch
            {
                throw;
            }
        }

        public IList<BaseData> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<BaseData>("SelectBaseDataByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }

        public BaseData GetDetail(BaseData data)
        {
            try
            {
                // Runs the same statement as GetList, but with the entity as the parameter object
                // instead of null, so which row comes back depends on which of its fields that
                // mapped statement reads.
                return ExecuteQueryForObject<BaseData>("SelectBaseData", data);
            }
            catch
            {
                throw;
            }
        }

        public object Add(BaseData basedata)
        {
            try
            {
                return ExecuteInsert("InsertBaseData", basedata);
            }
            catch
            {
                throw;
            }
        }

        public int Update(BaseData basedata)
        {
            try
            {
                return ExecuteUpdate("UpdateBaseData", basedata);
            }
            catch
            {
                throw;
            }
        }

        public int Delete(string dataid)
        {
            try
            {
                return ExecuteDelete("DeleteBaseData", dataid);
            }
            catch
            {
                throw;
            }
        }

        public int Delete(BaseData basedata)
        {
            try
            {
                // Both Delete overloads send only the key to the same statement; a null basedata
                // throws when DataID is read.
                return ExecuteDelete("DeleteBaseData", basedata.DataID);
            }
            catch
            {
                throw;
            }
        }

        public System.Collections.ArrayList GetKeyList()
        {
            try
            {
                // The as-cast gives null, rather than throwing, when the returned list is not an
                // ArrayList.
                return (ExecuteQueryForList("SelectAllKeys", null) as System.Collections.ArrayList);
            }
            catch
            {
                throw;
            }
        }
    }
}
