/*
 * Gives access to role records through fixed statement ids run by the inherited BaseSqlMapDao
 * helpers, from one lazily created instance reached via Instance. Looking up a single role takes a
 * RoleInfo object rather than an id. Deletion accepts either an id string or a RoleInfo whose
 * RoleID is forwarded. All methods rethrow helper exceptions unchanged.
 */
using System;
using System.Collections.Generic;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// RoleInfoDao 的摘要说明。
    /// </summary>
    public class RoleInfoSqlMapDao : BaseSqlMapDao, IRoleInfoDao
    {
        /// <summary>
        /// Starts as null and is set once, under the lock, on the first Instance read.
        /// </summary>
        private static RoleInfoSqlMapDao instance = null;
        private static object syncRoot = new Object();

        private RoleInfoSqlMapDao()
        {
        }

        public static IRoleInfoDao Instance
        {
            get
            {
                // Fast path: once the instance exists, callers return without locking.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // The second test inside the lock stops a thread that waited on the lock
                        // from replacing the instance another thread just created.
                        if (instance == null)
                            instance = new RoleInfoSqlMapDao();
                    }
                }
                return instance;
            }
        }

        #region IRoleInfoDao 成员
        /// <summary>
        /// 获取RoleInfo数量
        /// </summary>
        /// <returns></returns>
        public int GetMaxCounts()
        {
            try
            {
                // The result is cast straight to int, so the statement must return a boxed int;
                // null or another numeric type throws.
                return (int)ExecuteQueryForObject("SelectRoleInfoByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取RoleInfo集
        /// </summary>
        /// <returns></returns>
        public IList<RoleInfo> GetList()
        {
            try
            {
                return ExecuteQueryForList<RoleInfo>("SelectRoleInfo", null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据 条件参数 获取RoleInfo集
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        public IList<RoleInfo> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<RoleInfo>("SelectRoleInfoByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取RoleInfo对象
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public RoleInfo GetDetail(RoleInfo role)
        {
            try
            {
                // The role object is the parameter, so the statement picks which of its properties
                // to match on. This reuses the statement that GetList runs with null.
                return ExecuteQueryForObject<RoleInfo>("SelectRoleInfo", role);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 插入RoleInfo
        /// </summary>
        /// <param name="roleinfo"></param>
        /// <returns></returns>
        public object Add(RoleInfo roleinfo)
        {
            try
            {
                // The insert helper's result is returned untyped for the caller to cast.
                return ExecuteInsert("InsertRoleInfo", roleinfo);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 更新RoleInfo
        /// </summary>
        /// <param name="roleinfo"></param>
        /// <returns></returns>
        public int Update(RoleInfo roleinfo)
        {
            try
            {
                // Returns the helper's int without interpreting it.
                return ExecuteUpdate("UpdateRoleInfo", roleinfo);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除RoleInfo
        /// </summary>
        /// <param name="roleid"></param>
        /// <returns></returns>
        public int Delete(String roleid)
        {
            try
            {
                return ExecuteDelete("DeleteRoleInfo", roleid);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除RoleInfo
        /// </summary>
        /// <param name="roleinfo"></param>
        /// <returns></returns>
        public int Delete(RoleInfo roleinfo)
        {
            try
            {
                // Only RoleID is forwarded, which has the same effect as Delete(String); a null
                // roleinfo throws NullReferenceException first.
                return ExecuteDelete("DeleteRoleInfo", roleinfo.RoleID);
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
