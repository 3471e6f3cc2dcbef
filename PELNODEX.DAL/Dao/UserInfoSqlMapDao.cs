/*
 * Reads and writes user records through fixed statement ids run by the inherited BaseSqlMapDao
 * helpers, from one lazily created instance reached via Instance. ContactListHandler and
 * FeedBackHandler call that same instance for each row to look up users by UserID. Besides the
 * standard methods, it offers a non-generic list lookup, a lookup from user name to id that wraps
 * the name in a UserInfo, and a paged list driven by a NetPager. Every method except
 * GetUserByUserInfo wraps its helper call in a try that rethrows.
 */
using System;
using System.Collections.Generic;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;
using System.Collections;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// UserInfoDao 的摘要说明。
    /// </summary>
    public class UserInfoSqlMapDao : BaseSqlMapDao, IUserInfoDao
    {
        /// <summary>
        /// Created on the first read of Instance and never replaced afterwards.
        /// </summary>
        private static UserInfoSqlMapDao instance = null;
        private static object syncRoot = new Object();

        private UserInfoSqlMapDao()
        {
        }

        public static IUserInfoDao Instance
        {
            get
            {
                // Skips the lock once the instance exists.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // Re-checking under the lock keeps racing first callers from each building
                        // an instance.
                        if (instance == null)
                            instance = new UserInfoSqlMapDao();
                    }
                }
                return instance;
            }
        }

        #region IUserInfoDao 成员
        /// <summary>
        /// 获取UserInfo数量
        /// </summary>
        /// <returns></returns>
        public int GetMaxCounts()
        {
            try
            {
                // The count is unboxed to int; a null or non-int result throws here.
                return (int)ExecuteQueryForObject("SelectUserInfoByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取UserInfo集
        /// </summary>
        /// <returns></returns>
        public IList<UserInfo> GetList()
        {
            try
            {
                return ExecuteQueryForList<UserInfo>("SelectUserInfo", null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据 条件参数 获取UserInfo集
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        public IList<UserInfo> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<UserInfo>("SelectUserInfoByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取UserInfo对象
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public UserInfo GetDetail(UserInfo user)
        {
            try
            {
                // Takes a UserInfo so callers can fill in just the fields the statement needs,
                // such as UserID, as the handlers do.
                return ExecuteQueryForObject<UserInfo>("SelectUserInfo", user);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取UserInfo列表
        /// </summary>
        /// <param name="userinfo"></param>
        /// <returns></returns>
        public IList GetUserByUserInfo(UserInfo userinfo)
        {
            // Returns the non-generic IList from the helper, so callers must cast its items. There
            // is no try block here, but exceptions propagate the same way.
            return ExecuteQueryForList("SelectByUserInfo", userinfo);
        }

        /// <summary>
        /// 插入UserInfo
        /// </summary>
        /// <param name="userinfo"></param>
        /// <returns></returns>
        public object Add(UserInfo userinfo)
        {
            try
            {
                return ExecuteInsert("InsertUserInfo", userinfo);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 更新UserInfo
        /// </summary>
        /// <param name="userinfo"></param>
        /// <returns></returns>
        public int Update(UserInfo userinfo)
        {
            try
            {
                return ExecuteUpdate("UpdateUserInfo", userinfo);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除UserInfo
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public int Delete(String userid)
        {
            try
            {
                return ExecuteDelete("DeleteUserInfo", userid);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除UserInfo
        /// </summary>
        /// <param name="userinfo"></param>
        /// <returns></returns>
        public int Delete(UserInfo userinfo)
        {
            try
            {
                // Only UserID is forwarded, as in Delete(String); a null userinfo throws
                // NullReferenceException first.
                return ExecuteDelete("DeleteUserInfo", userinfo.UserID);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据昵称获取UsreID
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public string GetUserIdByUserName(string username)
        {
            try
            {
                // The name is wrapped in a fresh UserInfo with only UserName set, so the statement
                // receives a UserInfo whose other properties keep their defaults.
                UserInfo ui = new UserInfo();
                ui.UserName = username;
                // Convert.ToString does not return null for a null object, so callers testing for
                // an unknown name must check for an empty string rather than null.
                return Convert.ToString(ExecuteQueryForObject("SelectUserIDByUserName", ui));
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取会员分页列表
        /// </summary>
        /// <param name="pager"></param>
        /// <returns></returns>
        public IList<UserInfo> GetPagedList(NetPager pager)
        {
            try
            {
                // The NetPager is the statement's parameter and is not inspected here, so paging
                // values must be set on it before the call.
                return ExecuteQueryForList<UserInfo>("GetPagedUser", pager);
            }
            catch { throw; }
        }
        #endregion
    }
}
