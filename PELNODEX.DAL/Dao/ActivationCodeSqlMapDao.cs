/*
 * Reads and writes activation-code records by passing fixed statement ids and a parameter to the
 * helpers inherited from BaseSqlMapDao, and returns what they give back without further
 * processing. A single shared instance is built lazily behind a lock and reached through Instance.
 * The methods keep no state, so calls need no particular order. Each helper call sits in a try
 * whose catch rethrows, so exceptions reach the caller unchanged with their stack trace. Both
 * Delete overloads end up sending an id string to the same statement.
 */
using System;
using System.Collections.Generic;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// ActivationCodeDao 的摘要说明。
    /// </summary>
    public class ActivationCodeSqlMapDao : BaseSqlMapDao, IActivationCodeDao
    {
        private static ActivationCodeSqlMapDao instance = null;
        /// <summary>
        /// Guards creation of the instance and nothing else, so queries never wait on it.
        /// </summary>
        private static object syncRoot = new Object();

        private ActivationCodeSqlMapDao()
        {
        }

        public static IActivationCodeDao Instance
        {
            get
            {
                // The outer check lets every call after the first skip the lock.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // When two threads both pass the outer check, the second to get the lock
                        // finds the instance already set and reuses it instead of building a
                        // second one.
                        if (instance == null)
                            instance = new ActivationCodeSqlMapDao();
                    }
                }
                return instance;
            }
        }

        #region IActivationCodeDao 成员
        /// <summary>
        /// 获取ActivationCode数量
        /// </summary>
        /// <returns></returns>
        public int GetMaxCounts()
        {
            try
            {
                // The result is unboxed straight to int, so the statement must return a boxed int.
                // A null result or another type, such as a long, throws here rather than giving 0.
                return (int)ExecuteQueryForObject("SelectActivationCodeByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取ActivationCode集
        /// </summary>
        /// <returns></returns>
        public IList<ActivationCode> GetList()
        {
            try
            {
                return ExecuteQueryForList<ActivationCode>("SelectActivationCode", null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据 条件参数 获取ActivationCode集
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        public IList<ActivationCode> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<ActivationCode>("SelectActivationCodeByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取ActivationCode对象
        /// </summary>
        /// <param name="acid"></param>
        /// <returns></returns>
        public ActivationCode GetDetail(String acid)
        {
            try
            {
                // Uses the same statement id that GetList runs with null, here given the id
                // string, so the rows matched depend on how that statement uses its parameter.
                return ExecuteQueryForObject<ActivationCode>("SelectActivationCode", acid);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取ActivationCode对象
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public ActivationCode GetDetail(ActivationCode code)
        {
            try
            {
                // Passes the whole object, so the statement can read any of its properties instead
                // of a lone id.
                return ExecuteQueryForObject<ActivationCode>("SelectActivationCode", code);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 插入ActivationCode
        /// </summary>
        /// <param name="activationcode"></param>
        /// <returns></returns>
        public object Add(ActivationCode activationcode)
        {
            try
            {
                return ExecuteInsert("InsertActivationCode", activationcode);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 更新ActivationCode
        /// </summary>
        /// <param name="activationcode"></param>
        /// <returns></returns>
        public int Update(ActivationCode activationcode)
        {
            try
            {
                return ExecuteUpdate("UpdateActivationCode", activationcode);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除ActivationCode
        /// </summary>
        /// <param name="acid"></param>
        /// <returns></returns>
        public int Delete(String acid)
        {
            try
            {
                return ExecuteDelete("DeleteActivationCode", acid);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除ActivationCode
        /// </summary>
        /// <param name="activationcode"></param>
        /// <returns></returns>
        public int Delete(ActivationCode activationcode)
        {
            try
            {
                // Only ACID goes to the statement, matching Delete(String); a null argument throws
                // NullReferenceException before any query runs.
                return ExecuteDelete("DeleteActivationCode", activationcode.ACID);
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
