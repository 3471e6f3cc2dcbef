/*
 * Reads and writes payment-history records by running fixed statement ids through the inherited
 * BaseSqlMapDao helpers. One instance is created eagerly during type initialization and returned
 * by GetInstance; the methods share no other state. Each method forwards its argument to one
 * helper call and rethrows anything that call throws.
 */
using System;
using System.Collections.Generic;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// PaymentHistoryDao 的摘要说明。
    /// </summary>
    public class PaymentHistorySqlMapDao : BaseSqlMapDao, IPaymentHistoryDao
    {
        /// <summary>
        /// Built by the static initializer when the type is first used, so every GetInstance call
        /// returns this same object without locking.
        /// </summary>
        private static PaymentHistorySqlMapDao instance = new PaymentHistorySqlMapDao();
        private PaymentHistorySqlMapDao()
        {
        }

        public static IPaymentHistoryDao GetInstance()
        {
            return instance;
        }

        #region IPaymentHistoryDao 成员
        /// <summary>
        /// 获取PaymentHistory数量
        /// </summary>
        /// <returns></returns>
        public int GetMaxCounts()
        {
            try
            {
                // Unboxing to int requires the statement to return an int; a null result or a long
                // would throw here instead of producing 0.
                return (int)ExecuteQueryForObject("SelectPaymentHistoryByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取PaymentHistory集
        /// </summary>
        /// <returns></returns>
        public IList<PaymentHistory> GetList()
        {
            try
            {
                return ExecuteQueryForList<PaymentHistory>("SelectPaymentHistory", null);
            }
            catch(Exception )
            {
                throw;
            }
        }
        /// <summary>
        /// 根据 条件参数 获取PaymentHistory集
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        public IList<PaymentHistory> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<PaymentHistory>("SelectPaymentHistoryByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取PaymentHistory对象
        /// </summary>
        /// <param name="historyid"></param>
        /// <returns></returns>
        public PaymentHistory GetDetail(String historyid)
        {
            try
            {
                // Shares its statement id with GetList, passing the history id where GetList
                // passes null; the filtering depends on that statement.
                return ExecuteQueryForObject<PaymentHistory>("SelectPaymentHistory", historyid);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 插入PaymentHistory
        /// </summary>
        /// <param name="paymenthistory"></param>
        /// <returns></returns>
        public object Add(PaymentHistory paymenthistory)
        {
            try
            {
                // Whatever the insert helper returns is handed back as object, so callers have to
                // know its type before using it.
                return ExecuteInsert("InsertPaymentHistory", paymenthistory);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 更新PaymentHistory
        /// </summary>
        /// <param name="paymenthistory"></param>
        /// <returns></returns>
        public int Update(PaymentHistory paymenthistory)
        {
            try
            {
                // The helper's int result is returned unchanged for the caller to interpret.
                return ExecuteUpdate("UpdatePaymentHistory", paymenthistory);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除PaymentHistory
        /// </summary>
        /// <param name="historyid"></param>
        /// <returns></returns>
        public int Delete(String historyid)
        {
            try
            {
                return ExecuteDelete("DeletePaymentHistory", historyid);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除PaymentHistory
        /// </summary>
        /// <param name="paymenthistory"></param>
        /// <returns></returns>
        public int Delete(PaymentHistory paymenthistory)
        {
            try
            {
                // Only HistoryId is sent, so this matches Delete(String) for that id; a null
                // paymenthistory throws NullReferenceException before the query.
                return ExecuteDelete("DeletePaymentHistory", paymenthistory.HistoryId);
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
