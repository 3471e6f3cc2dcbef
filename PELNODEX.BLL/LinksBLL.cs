/*
 * Business layer for link records that forwards each operation to the LinksSqlMapDao captured once
 * in the private constructor. The lock-guarded lazy singleton Instance is the only way to get the
 * class, so every caller shares the same DAO. Each method passes its argument through unchanged
 * and rethrows any DAO exception as is. No defaults, validation or timestamps are applied here,
 * unlike UserAccountBLL and WithDrawLogBLL.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using PELNODEX.Model;
using PELNODEX.DAL;

namespace PELNODEX.BLL
{
    /// <summary>
    /// The constructor is private, so code outside the class can get an instance only through
    /// Instance.
    /// </summary>
    public class LinksBLL
    {
        #region 初始化
        /// <summary>
        /// IBatisNetDaoManager实体
        /// </summary>
        private IBatisNet.DataAccess.IDaoManager daoManager =
            PELNODEX.DAL.ServiceConfig.Instance.DaoManager;
        /// <summary>
        /// Links的DAO实体
        /// </summary>
        private PELNODEX.DAL.Interface.ILinksDao dao = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        private LinksBLL()
        {
            // The DAO is fetched once, and all calls on the singleton reuse it.
            this.dao = DAL.Dao.LinksSqlMapDao.Instance;
        }
        /// <summary>
        /// 单一实例
        /// </summary>
        private static LinksBLL instance = null;
        /// <summary>
        /// 取得该实例
        /// </summary>
        /// <returns>实体类实例</returns>
        public static LinksBLL Instance
        {
            get
            {
                // After the first creation, this unlocked check returns without taking the lock.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // The check is repeated under the lock so that a thread which waited on
                        // syncRoot does not build a second instance.
                        if (instance == null)
                        {
                            instance = new LinksBLL();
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
                // A bare throw keeps the original stack trace, so these try/catch wrappers do not
                // change how errors reach the caller.
                throw;
            }
        }

        #region 查询Query()
        /// <summary>
        /// 取得查询结果列表
        /// </summary>
        /// <returns>结果列表</returns>
        public IList<Links> GetList()
        {
            try
            {
                IList<Links> linkslist = this.dao.GetList();
                return linkslist;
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
        private IList<Links> GetListByParameters(Object TopCounts, Links links)
        {
            try
            {
                Hashtable ht = new Hashtable();
                // Only the TopCounts key goes into the map, so the mapped statement receives just
                // the first argument under that name.
                ht.Add("TopCounts", TopCounts);
                IList<Links> linkslist = this.dao.GetListByParameters(ht);
                return linkslist;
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
        public Links GetDetail(string linkid)
        {
            try
            {
                return this.dao.GetDetail(linkid);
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
        /// <param name="Links">linksModel</param>
        /// <returns>插入的ID</returns>
        public object Add(Links links)
        {
            try
            {
                // This returns whatever the DAO's insert returns, typed as object; the summary
                // above calls it the inserted ID.
                return this.dao.Add(links);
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
        public int Update(Links links)
        {
            try
            {
                return this.dao.Update(links);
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
        public int Delete(string linkid)
        {
            try
            {
                // This deletes by key string, whereas the Delete(Links) overload below passes the
                // whole entity and leaves the choice of fields to the mapped statement.
                return this.dao.Delete(linkid);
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
        public int Delete(Links links)
        {
            try
            {
                return this.dao.Delete(links);
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
