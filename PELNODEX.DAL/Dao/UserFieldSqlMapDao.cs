/*
 * Manages user-field records through fixed statement ids executed by the inherited BaseSqlMapDao
 * helpers, with one shared instance created lazily behind a lock and exposed as Instance. Single
 * lookups come in two forms, by field id string or by a UserField object, and both run the same
 * statement as GetList. Writes pass the record or its FieldID straight through, and every method
 * rethrows helper errors unchanged.
 */
using System;
using System.Collections.Generic;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// UserFieldDao 的摘要说明。
    /// </summary>
    public class UserFieldSqlMapDao : BaseSqlMapDao, IUserFieldDao
    {
        /// <summary>
        /// Set once on first use of Instance and shared by every caller after that.
        /// </summary>
        private static UserFieldSqlMapDao instance = null;
        private static object syncRoot = new Object();

        private UserFieldSqlMapDao()
        {
        }

        public static IUserFieldDao Instance
        {
            get
            {
                if (instance == null)
                {
                    // The lock is held only while the instance is missing, which keeps later calls
                    // lock-free.
                    lock (syncRoot)
                    {
                        // Checked again after acquiring the lock, because another thread may have
                        // created the instance while this one waited.
                        if (instance == null)
                            instance = new UserFieldSqlMapDao();
                    }
                }
                return instance;
            }
        }

        #region IUserFieldDao 成员

        /// <summary>
        /// 获取UserField数量
        /// </summary>
        /// <returns></returns>
        public int GetMaxCounts()
        {
            try
            {
                // The statement has to return a boxed int; null or a long makes this unboxing cast
                // throw.
                return (int)ExecuteQueryForObject("SelectUserFieldByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取UserField集
        /// </summary>
        /// <returns></returns>
        public IList<UserField> GetList()
        {
            try
            {
                return ExecuteQueryForList<UserField>("SelectUserField", null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据 条件参数 获取UserField集
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        public IList<UserField> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<UserField>("SelectUserFieldByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取UserField对象
        /// </summary>
        /// <param name="fieldid"></param>
        /// <returns></returns>
        public UserField GetDetail(String fieldid)
        {
            try
            {
                // The id string becomes the parameter of the GetList statement, and that statement
                // decides how a non-null value filters.
                return ExecuteQueryForObject<UserField>("SelectUserField", fieldid);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取UserField对象
        /// </summary>
        /// <param name="userField"></param>
        /// <returns></returns>
        public UserField GetDetail(UserField userField)
        {
            try
            {
                // The whole object is the parameter to the same statement, so it can match on any
                // UserField property the caller set.
                return ExecuteQueryForObject<UserField>("SelectUserField", userField);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 插入UserField
        /// </summary>
        /// <param name="userfield"></param>
        /// <returns></returns>
        public object Add(UserField userfield)
        {
            try
            {
                // The insert helper's result is returned as object; callers cast it according to
                // what the statement yields.
                return ExecuteInsert("InsertUserField", userfield);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 更新UserField
        /// </summary>
        /// <param name="userfield"></param>
        /// <returns></returns>
        public int Update(UserField userfield)
        {
            try
            {
                // The update helper's int is passed back unchanged.
                return ExecuteUpdate("UpdateUserField", userfield);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除UserField
        /// </summary>
        /// <param name="fieldid"></param>
        /// <returns></returns>
        public int Delete(String fieldid)
        {
            try
            {
                return ExecuteDelete("DeleteUserField", fieldid);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除UserField
        /// </summary>
        /// <param name="userfield"></param>
        /// <returns></returns>
        public int Delete(UserField userfield)
        {
            try
            {
                // Forwards only FieldID, the same parameter as Delete(String); a null userfield
                // throws before the query runs.
                return ExecuteDelete("DeleteUserField", userfield.FieldID);
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
