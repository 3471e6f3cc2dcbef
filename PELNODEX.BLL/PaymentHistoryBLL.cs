/*
 * Singleton business facade over the PaymentHistory DAO that passes each create, read, update and
 * delete call straight through and rethrows any exception unchanged. Unlike the other facades, it
 * builds its single instance eagerly in a static field initializer and hands it out through
 * GetInstance(). It gets its DAO through the DAO's own GetInstance().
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
    /// PaymentHistory业务逻辑
    /// </summary>
    public class PaymentHistoryBLL
    {

        /// <summary>
        /// DaoManager
        /// </summary>
        private IDaoManager daoManager = ServiceConfig.Instance.DaoManager;

        /// <summary>
        /// 数据库访问接口
        /// </summary>
        private IPaymentHistoryDao dao = null;

        /// <summary>
        /// 构造方法
        /// </summary>
        private PaymentHistoryBLL()
        {
            // Runs once, while the static field below is initialized, so the DAO singleton must be
            // available when this class is first touched.
            dao = DAL.Dao.PaymentHistorySqlMapDao.GetInstance();
        }

        /// <summary>
        /// Eager initialization: the runtime runs this during type initialization, which makes
        /// creation thread-safe without a lock. An exception thrown here surfaces as a
        /// TypeInitializationException.
        /// </summary>
        private static PaymentHistoryBLL instance = new PaymentHistoryBLL();

        /// <summary>
        /// 实例
        /// </summary>
        /// <returns>实例对象</returns>
        public static PaymentHistoryBLL GetInstance()
        {
            // Always returns the same instance, so no lazy check is needed.
            return instance;
        }

        /// <summary>
        /// 取数据库记录集总数
        /// </summary>
        /// <returns>数据库记录集总数</returns>
        public int GetMaxCounts()
        {
            try
            {
                // The catch blocks here rethrow with a bare throw, so the DAO's original exception
                // and stack trace reach the caller.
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
        public IList<PaymentHistory> GetList()
        {
            try
            {
                IList<PaymentHistory> result = dao.GetList();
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
        /// <param name="paymenthistory">业务实体</param>
        /// <returns>数据库记录</returns>
        private IList<PaymentHistory> GetListByParameters(object TopCounts, PaymentHistory paymenthistory)
        {
            try
            {
                Hashtable hashtable = new Hashtable();
                // Only the row limit is put into the map, under TopCounts.
                hashtable.Add("TopCounts", TopCounts);
                IList<PaymentHistory> result = dao.GetListByParameters(hashtable);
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
        /// <param name="historyid">主键</param>
        /// <returns>业务实体</returns>
        public PaymentHistory GetDetail(string historyid)
        {
            try
            {
                // Looks up a record by its history ID primary key.
                return dao.GetDetail(historyid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 添加新记录
        /// </summary>
        /// <param name="paymenthistory">业务实体</param>
        /// <returns>主键</returns>
        public object Add(PaymentHistory paymenthistory)
        {
            try
            {
                return dao.Add(paymenthistory);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="paymenthistory">业务实体</param>
        /// <returns>影响行数</returns>
        public int Update(PaymentHistory paymenthistory)
        {
            try
            {
                return dao.Update(paymenthistory);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据主键删除记录
        /// </summary>
        /// <param name="historyid">主键</param>
        /// <returns>影响行数</returns>
        public int Delete(string historyid)
        {
            try
            {
                // Deletes by primary key. The overload below hands the whole entity to the DAO
                // instead.
                return dao.Delete(historyid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="paymenthistory">业务实体</param>
        /// <returns>影响行数</returns>
        public int Delete(PaymentHistory paymenthistory)
        {
            try
            {
                return dao.Delete(paymenthistory);
            }
            catch
            {
                throw;
            }
        }
    }
}
