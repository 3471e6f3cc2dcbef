/*
 * Handles extra-service records through fixed statement ids run by the inherited BaseSqlMapDao
 * helpers, with one lazily created shared instance obtained from Instance. Lookups, inserts,
 * updates and deletes each pass their argument straight to a single helper call and return its
 * result. isExists turns a lookup into a yes-or-no answer. Every method rethrows whatever the
 * helper throws, so database errors reach the caller unchanged.
 */
using System;
using System.Collections.Generic;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// ExtraServiceDao 的摘要说明。
    /// </summary>
    public class ExtraServiceSqlMapDao : BaseSqlMapDao, IExtraServiceDao
    {
        /// <summary>
        /// Null until the first read of Instance; after that it holds the same object and is never
        /// reset.
        /// </summary>
        private static ExtraServiceSqlMapDao instance = null;
        private static object syncRoot = new Object();

        private ExtraServiceSqlMapDao()
        {
        }

        public static IExtraServiceDao Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // Re-checked under the lock so that threads which raced past the first
                        // test end up building one instance between them.
                        if (instance == null)
                            instance = new ExtraServiceSqlMapDao();
                    }
                }
                return instance;
            }
        }

        #region IExtraServiceDao 成员
        /// <summary>
        /// 获取ExtraService数量
        /// </summary>
        /// <returns></returns>
        public int GetMaxCounts()
        {
            try
            {
                // This is an unboxing cast: a null result or a non-int number from the statement
                // throws here instead of giving 0.
                return (int)ExecuteQueryForObject("SelectExtraServiceByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取ExtraService集
        /// </summary>
        /// <returns></returns>
        public IList<ExtraService> GetList()
        {
            try
            {
                return ExecuteQueryForList<ExtraService>("SelectExtraService", null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据 条件参数 获取ExtraService集
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        public IList<ExtraService> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<ExtraService>("SelectExtraServiceByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取ExtraService对象
        /// </summary>
        /// <param name="extraid"></param>
        /// <returns></returns>
        public ExtraService GetDetail(String extraid)
        {
            try
            {
                // Reuses the GetList statement with the id as parameter; which rows match depends
                // on how that statement treats a non-null parameter.
                return ExecuteQueryForObject<ExtraService>("SelectExtraService", extraid);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 插入ExtraService
        /// </summary>
        /// <param name="extraservice"></param>
        /// <returns></returns>
        public object Add(ExtraService extraservice)
        {
            try
            {
                // The insert helper's return value is passed on as an untyped object, so callers
                // must know what the statement yields before casting it.
                return ExecuteInsert("InsertExtraService", extraservice);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 更新ExtraService
        /// </summary>
        /// <param name="extraservice"></param>
        /// <returns></returns>
        public int Update(ExtraService extraservice)
        {
            try
            {
                return ExecuteUpdate("UpdateExtraService", extraservice);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除ExtraService
        /// </summary>
        /// <param name="extraid"></param>
        /// <returns></returns>
        public int Delete(String extraid)
        {
            try
            {
                return ExecuteDelete("DeleteExtraService", extraid);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除ExtraService
        /// </summary>
        /// <param name="extraservice"></param>
        /// <returns></returns>
        public int Delete(ExtraService extraservice)
        {
            try
            {
                // Sends only ExtraID, so it behaves like Delete(String) with that id; a null
                // service throws NullReferenceException first.
                return ExecuteDelete("DeleteExtraService", extraservice.ExtraID);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 检测ExtraService是否已存在
        /// </summary>
        /// <param name="service"></param>
        /// <returns></returns>
        public bool isExists(ExtraService service)
        {
            try
            {
                // Any non-null object returned by the lookup counts as existing, whatever its
                // content, and a null result gives false. The service object is the parameter, so
                // the statement decides which of its properties define a match.
                return ExecuteQueryForObject("SelectByExtraService", service) == null ? false : true;
            }
            catch (Exception)
            {

                // Catching Exception and rethrowing behaves the same as the bare catch blocks
                // above: the original exception propagates unchanged.
                throw;
            }
        }
        #endregion
    }
}
