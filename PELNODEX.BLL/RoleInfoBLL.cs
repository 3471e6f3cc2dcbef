/*
 * Business layer for roles, reached through a lock-guarded lazy singleton and backed by one
 * RoleInfoSqlMapDao. Each single-record lookup builds a probe RoleInfo with just RoleID or just
 * RoleName set and sends it to the DAO's object-based GetDetail. On top of this, GetRoleName and
 * GetRoleIDByName translate between ID and name. When the role is missing they return a fallback
 * string, not null. All other operations pass straight through and rethrow DAO errors unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using PELNODEX.Model;
using PELNODEX.DAL;

namespace PELNODEX.BLL
{
    public class RoleInfoBLL
    {
        #region 初始化
        /// <summary>
        /// IBatisNetDaoManager实体
        /// </summary>
        private IBatisNet.DataAccess.IDaoManager daoManager =
            PELNODEX.DAL.ServiceConfig.Instance.DaoManager;
        /// <summary>
        /// RoleInfo的DAO实体
        /// </summary>
        private PELNODEX.DAL.Interface.IRoleInfoDao dao = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        private RoleInfoBLL()
        {
            // The DAO is fetched once, and all calls on the singleton share it.
            this.dao = DAL.Dao.RoleInfoSqlMapDao.Instance;
        }
        /// <summary>
        /// 单一实例
        /// </summary>
        private static RoleInfoBLL instance = null;
        /// <summary>
        /// 取得该实例
        /// </summary>
        /// <returns>实体类实例</returns>
        public static RoleInfoBLL Instance
        {
            get
            {
                // After creation, this unlocked check returns without taking the lock.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // The check is repeated under the lock so that a thread which waited on
                        // syncRoot does not create a second RoleInfoBLL.
                        if (instance == null)
                        {
                            instance = new RoleInfoBLL();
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
                // A bare throw rethrows with the original stack trace; none of the catch blocks in
                // this class handle errors.
                throw;
            }
        }

        #region 查询Query()
        /// <summary>
        /// 取得查询结果列表
        /// </summary>
        /// <returns>结果列表</returns>
        public IList<RoleInfo> GetList()
        {
            try
            {
                IList<RoleInfo> roleinfolist = this.dao.GetList();
                return roleinfolist;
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
        private IList<RoleInfo> GetListByParameters(Object TopCounts, RoleInfo roleinfo)
        {
            try
            {
                Hashtable ht = new Hashtable();
                // The map carries only TopCounts, under the name the mapped statement reads.
                ht.Add("TopCounts", TopCounts);
                IList<RoleInfo> roleinfolist = this.dao.GetListByParameters(ht);
                return roleinfolist;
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
        public RoleInfo GetDetail(string roleid)
        {
            try
            {
                // Unlike GetDetail(string) in the other BLL classes, this wraps the ID in a
                // RoleInfo and calls the object overload. GetDetailByRoleName and GetRoleIDByName
                // use the same path with RoleName instead.
                RoleInfo info = new RoleInfo();
                info.RoleID = roleid;
                return this.dao.GetDetail(info);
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
        /// <param name="RoleInfo">roleinfoModel</param>
        /// <returns>插入的ID</returns>
        public object Add(RoleInfo roleinfo)
        {
            try
            {
                // The DAO's insert result is returned as object without inspection.
                return this.dao.Add(roleinfo);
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
        public int Update(RoleInfo roleinfo)
        {
            try
            {
                return this.dao.Update(roleinfo);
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
        public int Delete(string roleid)
        {
            try
            {
                // Delete by key uses the DAO's string overload, even though GetDetail here uses
                // the object overload.
                return this.dao.Delete(roleid);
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
        public int Delete(RoleInfo roleinfo)
        {
            try
            {
                return this.dao.Delete(roleinfo);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        public RoleInfo GetDetailByRoleName(string rolename)
        {
            try
            {
                RoleInfo info = new RoleInfo();
                // Only RoleName is set; if several roles share a name, the DAO decides which one
                // comes back.
                info.RoleName = rolename;
                return this.dao.GetDetail(info);
            }
            catch
            {
                throw;
            }
        }

        public string GetRoleName(string roleid)
        {
            try
            {
                // This goes through the class's own GetDetail, so the lookup is by RoleID through
                // a probe object.
                RoleInfo role = GetDetail(roleid);
                if (role != null)
                {
                    return role.RoleName;
                }
                else
                {
                    // An unknown ID is echoed back unchanged; for example, GetRoleName("r9") with
                    // no such role returns "r9". A result equal to the input can therefore mean a
                    // missing role or a role whose name equals its ID.
                    return roleid;
                }
            }
            catch
            {
                throw;
            }
        }

        public string GetRoleIDByName(string rolename)
        {
            try
            {
                RoleInfo role = new RoleInfo();
                role.RoleName = rolename;
                // role is reassigned to the DAO result, which may be null and is checked next.
                role = this.dao.GetDetail(role);
                if (role == null)
                {
                    // A missing name returns the name followed by 不存在 instead of null; for
                    // example, "admin" becomes "admin不存在". Callers that need a real RoleID have to
                    // recognise this suffix.
                    return rolename + "不存在";
                }
                else
                {
                    return role.RoleID;
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
