/*
 * Serves order-log records by passing fixed statement ids and parameters to the inherited
 * BaseSqlMapDao helpers and returning their results unchanged. Its single instance is built
 * eagerly when the type is initialized and handed out by GetInstance, so no lock is involved.
 * Besides the standard count, list, lookup and write methods, it fetches the log entries for an
 * order from a caller-built parameter object.
 */
using System;
using System.Collections.Generic;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// OrderLogDao 的摘要说明。
    /// </summary>
    public class OrderLogSqlMapDao : BaseSqlMapDao, IOrderLogDao
    {
        /// <summary>
        /// The static initializer runs once when the type is initialized, before any GetInstance
        /// call returns, so no lock is needed here.
        /// </summary>
        private static OrderLogSqlMapDao instance = new OrderLogSqlMapDao();
        private OrderLogSqlMapDao()
        {
        }

        /// <summary>
        /// Exposed as a method rather than the Instance property that the lazily created DAOs use;
        /// callers must use this name.
        /// </summary>
        public static IOrderLogDao GetInstance()
        {
            return instance;
        }

        #region IOrderLogDao 成员
        /// <summary>
        /// 获取OrderLog数量
        /// </summary>
        /// <returns></returns>
        public int GetMaxCounts()
        {
            try
            {
                // The count is unboxed to int, which throws if the statement returns null or a
                // non-int value.
                return (int)ExecuteQueryForObject("SelectOrderLogByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取OrderLog集
        /// </summary>
        /// <returns></returns>
        public IList<OrderLog> GetList()
        {
            try
            {
                return ExecuteQueryForList<OrderLog>("SelectOrderLog", null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据 条件参数 获取OrderLog集
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        public IList<OrderLog> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<OrderLog>("SelectOrderLogByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取OrderLog对象
        /// </summary>
        /// <param name="historyid"></param>
        /// <returns></returns>
        public OrderLog GetDetail(String historyid)
        {
            try
            {
                // Uses the statement GetList runs with null, here given the history id; the
                // statement decides how that id filters.
                return ExecuteQueryForObject<OrderLog>("SelectOrderLog", historyid);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 插入OrderLog
        /// </summary>
        /// <param name="orderlog"></param>
        /// <returns></returns>
        public object Add(OrderLog orderlog)
        {
            try
            {
                return ExecuteInsert("InsertOrderLog", orderlog);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 更新OrderLog
        /// </summary>
        /// <param name="orderlog"></param>
        /// <returns></returns>
        public int Update(OrderLog orderlog)
        {
            try
            {
                // Returns the update helper's int as is; nothing here checks its value.
                return ExecuteUpdate("UpdateOrderLog", orderlog);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除OrderLog
        /// </summary>
        /// <param name="historyid"></param>
        /// <returns></returns>
        public int Delete(String historyid)
        {
            try
            {
                return ExecuteDelete("DeleteOrderLog", historyid);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除OrderLog
        /// </summary>
        /// <param name="orderlog"></param>
        /// <returns></returns>
        public int Delete(OrderLog orderlog)
        {
            try
            {
                // Only HistoryId is forwarded, the same value Delete(String) takes; a null
                // orderlog throws before the query.
                return ExecuteDelete("DeleteOrderLog", orderlog.HistoryId);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据订单号获取订单操作历史集合
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        public IList<OrderLog> GetListByOrderId(object objParameters)
        {
            try
            {
                // The parameter object goes to the statement as is. Whatever order key the
                // statement reads must be present, since nothing here checks it.
                return ExecuteQueryForList<OrderLog>("SelectOrderLogListByOrderID", objParameters);
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
