/*
 * Gives access to UserAccount records through named iBATIS statements on one shared instance built
 * up front. Each method forwards its argument as the statement parameter to the BaseSqlMapDao
 * helpers and returns their result. The catch blocks rethrow, so exceptions keep their original
 * stack. GetDetail reuses the list statement with an id, while GetUsrAccountByCondition runs its
 * own statement with any parameter object and returns a single account.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// UserAccount数据源访问类
    /// </summary>
    public class UserAccountSqlMapDao : BaseSqlMapDao, IUserAccountDao
    {
        /// <summary>
        /// The static initializer creates this before GetInstance first runs, so no locking is
        /// needed; the private constructor keeps it the only instance.
        /// </summary>
        private static UserAccountSqlMapDao instance = new UserAccountSqlMapDao();

        private UserAccountSqlMapDao() { }

        /// <summary>
        /// 单件实例
        /// </summary>
        public static IUserAccountDao GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// 取得最大记录数
        /// </summary>
        public int GetMaxCounts()
        {
            try
            {
                // Unboxes the statement result to int; a null or differently typed value throws
                // rather than giving zero.
                return (int)ExecuteQueryForObject("SelectUserAccountByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 查找所有UserAccount信息
        /// </summary>
        public IList<UserAccount> GetList()
        {
            try
            {
                return ExecuteQueryForList<UserAccount>("SelectUserAccount", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据参数objParameters查找记录
        /// </summary>
        public IList<UserAccount> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<UserAccount>("SelectUserAccountByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 显示一个UserAccount实体
        /// </summary>
        public UserAccount GetDetail(string useraccountid)
        {
            try
            {
                // Same statement as GetList, given the account id and read as one object.
                return ExecuteQueryForObject<UserAccount>("SelectUserAccount", useraccountid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 新增一个UserAccount实体
        /// </summary>
        public object Add(UserAccount useraccount)
        {
            try
            {
                return ExecuteInsert("InsertUserAccount", useraccount);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 更新一个UserAccount实体
        /// </summary>
        public int Update(UserAccount useraccount)
        {
            try
            {
                return ExecuteUpdate("UpdateUserAccount", useraccount);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个UserAccount实体
        /// </summary>
        public int Delete(string useraccountid)
        {
            try
            {
                return ExecuteDelete("DeleteUserAccount", useraccountid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个UserAccount实体
        /// </summary>
        public int Delete(UserAccount useraccount)
        {
            try
            {
                // Deletes by UserAccountID only; a null useraccount throws NullReferenceException
                // before any statement runs.
                return ExecuteDelete("DeleteUserAccount", useraccount.UserAccountID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 按条件查找一个用户账户
        /// </summary>
        public UserAccount GetUsrAccountByCondition(object objParameters)
        {
            try
            {
                // The parameter object is passed as is, so its properties must match what the
                // statement reads; the result is a single account, not a list.
                return ExecuteQueryForObject<UserAccount>("SelectUserAccountByCondition", objParameters);
            }
            catch
            {
                throw;
            }
        }
    }
}
