/*
 * Business layer for user accounts that forwards to a single UserAccountSqlMapDao and applies
 * account defaults on the way in. Unlike the lazily created BLL classes, its singleton is built
 * eagerly in a static field initializer and returned by GetInstance. Add stamps creation and
 * update times and forces the not-deleted and enabled flags, and Update refreshes UpdateDate.
 * GetUserAccountByUserId looks an account up by user ID, restricted to those same two flag values,
 * through a Hashtable passed to the DAO's GetUsrAccountByCondition.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using PELNODEX.Model;
using PELNODEX.DAL;

namespace PELNODEX.BLL
{
    public class UserAccountBLL
    {
        #region 初始化
        /// <summary>
        /// IBatisNetDaoManager实体
        /// </summary>
        private IBatisNet.DataAccess.IDaoManager daoManager =
            PELNODEX.DAL.ServiceConfig.Instance.DaoManager;
        /// <summary>
        /// UserAccount的DAO实体
        /// </summary>
        private PELNODEX.DAL.Interface.IUserAccountDao dao = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        private UserAccountBLL()
        {
            // This runs during the static initialization of instance, so an exception from the
            // DAO's GetInstance surfaces as a TypeInitializationException the first time the class
            // is used.
            this.dao = PELNODEX.DAL.Dao.UserAccountSqlMapDao.GetInstance();
        }
        /// <summary>
        /// 单一实例
        /// </summary>
        private static UserAccountBLL instance = new UserAccountBLL();
        /// <summary>
        /// 取得该实例
        /// </summary>
        /// <returns>实体类实例</returns>
        public static UserAccountBLL GetInstance()
        {
            // No lock is needed: the runtime runs the static initializer once before first use, so
            // each call returns the same object.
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
        public IList<UserAccount> GetList()
        {
            try
            {
                IList<UserAccount> useraccountlist = this.dao.GetList();
                return useraccountlist;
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
        private IList<UserAccount> GetListByParameters(Object TopCounts, UserAccount useraccount)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("TopCounts", TopCounts);
                // Only TopCounts goes into the map; the useraccount argument plays no part in the
                // query.
                IList<UserAccount> useraccountlist = this.dao.GetListByParameters(ht);
                return useraccountlist;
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
        public UserAccount GetDetail(string useraccountid)
        {
            try
            {
                return this.dao.GetDetail(useraccountid);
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
        /// <param name="UserAccount">uaModel</param>
        /// <returns>插入的ID</returns>
        public object Add(UserAccount useraccount)
        {
            try
            {
                // The two dates come from separate DateTime.Now reads, so they can differ by a few
                // ticks.
                useraccount.CreateDate = DateTime.Now;
                useraccount.UpdateDate = DateTime.Now;
                // IsDel and State set by the caller are overwritten, so a new account is always
                // stored as not_delete and enable, which are exactly the values
                // GetUserAccountByUserId filters on.
                useraccount.IsDel = Convert.ToInt32(Common.Enum.mellerexDel.not_delete);
                useraccount.State = Convert.ToInt32(Common.Enum.mellerexState.enable);
                return this.dao.Add(useraccount);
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
        public int Update(UserAccount useraccount)
        {
            try
            {
                // Only UpdateDate is set here; CreateDate, IsDel and State are written as the
                // caller left them.
                useraccount.UpdateDate = DateTime.Now;
                return this.dao.Update(useraccount);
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
        public int Delete(string useraccountid)
        {
            try
            {
                return this.dao.Delete(useraccountid);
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
        public int Delete(UserAccount useraccount)
        {
            try
            {
                return this.dao.Delete(useraccount);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        /// <summary>
        /// 通过用户ID获取用户账户信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public UserAccount GetUserAccountByUserId(string userId)
        {
            // The flags are fixed to not_delete and enable, so an account stored with other IsDel
            // or State values is not what this lookup returns.
            return GetUsrAccountByCondition(userId, Convert.ToInt32(Common.Enum.mellerexDel.not_delete), Convert.ToInt32(Common.Enum.mellerexState.enable));
        }

        private UserAccount GetUsrAccountByCondition(string userId, int isDel, int state)
        {
            try
            {
                //此方法中取得resultMap定义的对象
                Hashtable ht = new Hashtable();
                // UserID, IsDel and State are the parameter names the condition statement
                // receives; the two flags are already ints because the enums are converted by the
                // caller above.
                ht.Add("UserID", userId);
                ht.Add("IsDel", isDel);
                ht.Add("State", state);
                //取得执行结果
                return this.dao.GetUsrAccountByCondition(ht);
            }
            catch
            {
                throw;
            }
        }
    }
}
