/*
 * Handles service-key relation records by sending fixed statement ids and parameters to the
 * inherited BaseSqlMapDao helpers, using one lazily created instance from Instance. Alongside the
 * standard count, list, lookup and write methods, Disable runs an update statement with a
 * Hashtable of values. Every method forwards one argument to one helper call and rethrows its
 * exceptions unchanged.
 */
using System;
using System.Collections.Generic;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// ServiceKeyRelaDao 的摘要说明。
    /// </summary>
    public class ServiceKeyRelaSqlMapDao : BaseSqlMapDao, IServiceKeyRelaDao
    {
        /// <summary>
        /// Null until the first Instance read, then kept for all later callers.
        /// </summary>
        private static ServiceKeyRelaSqlMapDao instance = null;
        private static object syncRoot = new Object();

        private ServiceKeyRelaSqlMapDao()
        {
        }

        public static IServiceKeyRelaDao Instance
        {
            get
            {
                // Avoids the lock on every call once the instance exists.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // Re-tested under the lock so a thread that lost the race does not create
                        // a second instance.
                        if (instance == null)
                            instance = new ServiceKeyRelaSqlMapDao();
                    }
                }
                return instance;
            }
        }

        #region IServiceKeyRelaDao 成员
        /// <summary>
        /// 获取ServiceKeyRela数量
        /// </summary>
        /// <returns></returns>
        public int GetMaxCounts()
        {
            try
            {
                // Unboxed to int: a null result or a non-int value from the statement throws
                // instead of returning 0.
                return (int)ExecuteQueryForObject("SelectServiceKeyRelaByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取ServiceKeyRela集
        /// </summary>
        /// <returns></returns>
        public IList<ServiceKeyRela> GetList()
        {
            try
            {
                return ExecuteQueryForList<ServiceKeyRela>("SelectServiceKeyRela", null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据 条件参数 获取ServiceKeyRela集
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        public IList<ServiceKeyRela> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<ServiceKeyRela>("SelectServiceKeyRelaByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取ServiceKeyRela对象
        /// </summary>
        /// <param name="relaid"></param>
        /// <returns></returns>
        public ServiceKeyRela GetDetail(String relaid)
        {
            try
            {
                // Runs the GetList statement again, here given a relation id instead of null; how
                // it filters is defined by the statement.
                return ExecuteQueryForObject<ServiceKeyRela>("SelectServiceKeyRela", relaid);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 插入ServiceKeyRela
        /// </summary>
        /// <param name="servicekeyrela"></param>
        /// <returns></returns>
        public object Add(ServiceKeyRela servicekeyrela)
        {
            try
            {
                // Returns the insert helper's result as object; its meaning depends on the
                // statement.
                return ExecuteInsert("InsertServiceKeyRela", servicekeyrela);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 更新ServiceKeyRela
        /// </summary>
        /// <param name="servicekeyrela"></param>
        /// <returns></returns>
        public int Update(ServiceKeyRela servicekeyrela)
        {
            try
            {
                // Returns the update helper's int unchanged.
                return ExecuteUpdate("UpdateServiceKeyRela", servicekeyrela);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除ServiceKeyRela
        /// </summary>
        /// <param name="relaid"></param>
        /// <returns></returns>
        public int Delete(String relaid)
        {
            try
            {
                return ExecuteDelete("DeleteServiceKeyRela", relaid);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除ServiceKeyRela
        /// </summary>
        /// <param name="servicekeyrela"></param>
        /// <returns></returns>
        public int Delete(ServiceKeyRela servicekeyrela)
        {
            try
            {
                // Sends just RelaID, matching Delete(String); a null servicekeyrela throws
                // NullReferenceException before the query.
                return ExecuteDelete("DeleteServiceKeyRela", servicekeyrela.RelaID);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 服务下所有备选项无效状态
        /// </summary>
        /// <param name="ht"></param>
        /// <returns></returns>
        public int Disable(System.Collections.Hashtable ht)
        {
            try
            {
                // Runs through the update helper with the Hashtable as parameter. Its keys must
                // match the names the statement reads, since nothing here checks them, and the
                // helper's int is returned as is.
                return ExecuteUpdate("DisableServiceKeyRela", ht);
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
