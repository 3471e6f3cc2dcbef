/*
 * Business layer for withdrawal log records, backed by one WithDrawLogSqlMapDao and exposed
 * through an eagerly built singleton returned by GetInstance. Add stamps the dates and sets both
 * the current and previous withdrawal status to the enum's default_value before inserting.
 * GetTotalAmountByUserId sends the user ID, with two status bounds from mellerexWithDrawStatus, to
 * the DAO's summing query. GetWithDrawListByUserId lists a user's records directly. The other
 * methods are plain pass-throughs that rethrow DAO errors unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using PELNODEX.Model;
using PELNODEX.DAL;

namespace PELNODEX.BLL
{
    public class WithDrawLogBLL
    {
        #region 初始化
        /// <summary>
        /// IBatisNetDaoManager实体
        /// </summary>
        private IBatisNet.DataAccess.IDaoManager daoManager =
            PELNODEX.DAL.ServiceConfig.Instance.DaoManager;
        /// <summary>
        /// WithDrawLog的DAO实体
        /// </summary>
        private PELNODEX.DAL.Interface.IWithDrawLogDao dao = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        private WithDrawLogBLL()
        {
            // This runs as part of the static initialization of instance, so the DAO is obtained
            // once, before the class is first used.
            this.dao = DAL.Dao.WithDrawLogSqlMapDao.GetInstance();
        }
        /// <summary>
        /// 单一实例
        /// </summary>
        private static WithDrawLogBLL instance = new WithDrawLogBLL();
        /// <summary>
        /// 取得该实例
        /// </summary>
        /// <returns>实体类实例</returns>
        public static WithDrawLogBLL GetInstance()
        {
            // Each call returns the same object, created by the static initializer, without any
            // locking.
            return instance;
        }
        #endregion
        public int GetMaxCounts()
        {
            try
            {
                int i = this.dao.GetMaxCounts();
                return i;
            }
            catch
            {
                // A bare throw rethrows with the original stack trace; the catch blocks here only
                // pass errors on.
                throw;
            }
        }

        #region 查询Query()
        /// <summary>
        /// 取得查询结果列表
        /// </summary>
        /// <returns>结果列表</returns>
        public IList<WithDrawLog> GetList()
        {
            try
            {
                IList<WithDrawLog> withdrawloglist = this.dao.GetList();
                return withdrawloglist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 取得查询结果列表
        /// </summary>
        /// <returns>结果列表</returns>
        private IList<WithDrawLog> GetListByParameters(Object TopCounts, WithDrawLog withdrawlog)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("TopCounts", TopCounts);
                // Only TopCounts is sent, under the name the mapped statement expects.
                IList<WithDrawLog> withdrawloglist = this.dao.GetListByParameters(ht);
                return withdrawloglist;
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region 查询明细Detail()
        /// <summary>
        /// 取得明细信息
        /// </summary>
        /// <returns>明细实体对象</returns>
        public WithDrawLog GetDetail(string withdrawlogid)
        {
            try
            {
                return this.dao.GetDetail(withdrawlogid);
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region 新增方法
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="WithDrawLog">wdlModel</param>
        /// <returns>插入的ID</returns>
        public object Add(WithDrawLog withdrawlog)
        {
            try
            {
                // The two dates come from separate DateTime.Now reads and can differ by a few
                // ticks.
                withdrawlog.CreateDate = DateTime.Now;
                withdrawlog.UpdateDate = DateTime.Now;
                // LastStatus and WithDrawStatus both start at default_value whatever the caller
                // set, so a new log has no earlier status that differs from its current one.
                withdrawlog.LastStatus = Convert.ToInt32(Common.Enum.mellerexWithDrawStatus.default_value);
                withdrawlog.WithDrawStatus = Convert.ToInt32(Common.Enum.mellerexWithDrawStatus.default_value);
                return this.dao.Add(withdrawlog);
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <returns>更新记录数</returns>
        public int Update(WithDrawLog withdrawlog)
        {
            try
            {
                // Update sets no dates or statuses here, unlike Add; the caller has to set
                // UpdateDate and any status change.
                return this.dao.Update(withdrawlog);
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <returns>删除记录数</returns>
        public int Delete(string withdrawlogid)
        {
            try
            {
                return this.dao.Delete(withdrawlogid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns>删除记录数</returns>
        public int Delete(WithDrawLog withdrawlog)
        {
            try
            {
                return this.dao.Delete(withdrawlog);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        /// <summary>
        /// 获取用户已提取的金额
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public decimal GetTotalAmountByUserId(string userId)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("UserID", userId);
                // pending_approval and payment_completed are converted to ints and sent as
                // BeginStatus and EndStatus. Which statuses count toward the total depends on how
                // the statement compares them and on the enum's numeric values.
                ht.Add("BeginStatus", Convert.ToInt32(Common.Enum.mellerexWithDrawStatus.pending_approval));
                ht.Add("EndStatus", Convert.ToInt32(Common.Enum.mellerexWithDrawStatus.payment_completed));
                // The decimal comes straight from the DAO; the summary above describes it as the
                // amount the user has already withdrawn.
                return this.dao.GetTotalAmountByUserId(ht);
            }
            catch
            {
                throw;
            }
        }

        public IList<WithDrawLog> GetWithDrawListByUserId(string userId)
        {
            try
            {
                // This takes the raw user ID and adds no status filter, unlike
                // GetTotalAmountByUserId.
                return this.dao.GetWithDrawListByUserId(userId);
            }
            catch
            {
                throw;
            }
        }
    }
}
