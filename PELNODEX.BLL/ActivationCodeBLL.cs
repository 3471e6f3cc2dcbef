/*
 * Business layer for activation codes. It sends every call to one ActivationCodeSqlMapDao, which
 * the private constructor fetches once, so all callers of the lazily created Instance share that
 * DAO. Most methods pass their argument straight through and rethrow any failure unchanged.
 * Lookups by user ID, or by user ID plus status, build a probe ActivationCode with only those
 * fields set and pass it to the DAO's object-based GetDetail. Add uses the status lookup to decide
 * whether to insert a new row or update the code on an existing one.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PELNODEX.Model;
using PELNODEX.DAL;
namespace PELNODEX.BLL
{
    /// <summary>
    /// ActivationCode的BLL类
    /// </summary>
    public class ActivationCodeBLL
    {
        /// <summary>
        /// IBatisNetDaoManager实体
        /// </summary>
        private IBatisNet.DataAccess.IDaoManager daoManager =
            PELNODEX.DAL.ServiceConfig.Instance.DaoManager;
        /// <summary>
        /// ActivationCode的DAO实体
        /// </summary>
        private PELNODEX.DAL.Interface.IActivationCodeDao dao = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        private ActivationCodeBLL()
        {
            // The DAO is fetched once here, and every later call on this instance goes through the
            // same DAO object.
            this.dao = DAL.Dao.ActivationCodeSqlMapDao.Instance;
        }
        /// <summary>
        /// 单一实例
        /// </summary>
        private static ActivationCodeBLL instance = null;
        /// <summary>
        /// 取得该实例
        /// </summary>
        /// <returns>实体类实例</returns>
        public static ActivationCodeBLL Instance
        {
            get
            {
                // This first check lets every call after creation skip the lock.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // The check is repeated inside the lock so that a thread which waited
                        // while another thread built the instance finds it here and does not build
                        // a second one.
                        if (instance == null)
                        {
                            instance = new ActivationCodeBLL();
                        }
                    }
                }
                return instance;
            }
        }
        /// <summary>
        /// 静态同步变量，防止死锁
        /// </summary>
        private static object syncRoot = new object();

        public int GetMaxCounts()
        {
            try
            {
                int i = this.dao.GetMaxCounts();
                return i;
            }
            catch
            {
                // A bare throw rethrows the original exception with its stack trace intact, so
                // this wrapper adds no handling of its own; the same holds for the catch blocks
                // below.
                throw;
            }
        }

        #region 查询Query()
        /// <summary>
        /// 取得查询结果列表
        /// </summary>
        /// <returns>结果列表</returns>
        public IList<ActivationCode> GetList()
        {
            try
            {
                IList<ActivationCode> activationcodelist = this.dao.GetList();
                return activationcodelist;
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
        private IList<ActivationCode> GetListByParameters(Object TopCounts, ActivationCode activationcode)
        {
            try
            {
                // The Hashtable keys are the parameter names the mapped statement sees, so
                // "TopCounts" has to match the name used there.
                Hashtable ht = new Hashtable();
                ht.Add("TopCounts", TopCounts);
                IList<ActivationCode> activationcodelist = this.dao.GetListByParameters(ht);
                return activationcodelist;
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
        public ActivationCode GetDetail(string acid)
        {
            try
            {
                return this.dao.GetDetail(acid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 取得明细信息
        /// </summary>
        /// <returns>明细实体对象</returns>
        public ActivationCode GetDetailByUserID(string userID)
        {
            try
            {
                // The probe object has only UserID set and goes to the object overload of
                // GetDetail, not the string overload that GetDetail(acid) uses.
                ActivationCode code = new ActivationCode();
                code.UserID = userID;
                return this.dao.GetDetail(code);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        public void Add(ActivationCode code)
        {
            try
            {
                // UserID and Status together act as the key that decides between inserting and
                // updating.
                ActivationCode oldCode = GetCodeByUserIDAndStatus(code.UserID, code.Status);
                if (oldCode == null)
                {
                    this.dao.Add(code);
                }
                else
                {
                    // Only Code is copied onto the stored record, so in this branch no other field
                    // of the incoming object is written. For example, an existing row for user U
                    // with status 1 keeps its own acid and other values and gets just the new code
                    // string.
                    oldCode.Code = code.Code;
                    // This goes through the class's own Update, which returns the affected row
                    // count; Add discards that count.
                    Update(oldCode);
                }
            }
            catch
            {
                throw;
            }
        }

        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <returns>更新记录数</returns>
        public int Update(ActivationCode activationcode)
        {
            try
            {
                return this.dao.Update(activationcode);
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
        public int Delete(string acid)
        {
            try
            {
                return this.dao.Delete(acid);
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
        public int Delete(ActivationCode activationcode)
        {
            try
            {
                return this.dao.Delete(activationcode);
            }
            catch
            {
                throw;
            }
        }
        #endregion
        /// <summary>
        /// 通过用户ID和激活码状态获取当前的激活码
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public ActivationCode GetCodeByUserIDAndStatus(string userid, int status)
        {
            try
            {
                // This probe sets both UserID and Status, which narrows the match compared with
                // GetDetailByUserID. Add treats a null result as "no existing code".
                ActivationCode code = new ActivationCode();
                code.UserID = userid;
                code.Status = status;
                return dao.GetDetail(code);
            }
            catch
            {
                throw;
            }
        }
    }
}
