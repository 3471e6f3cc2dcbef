/*
 * Exposes account-type reads and writes through one shared object that passes each call straight
 * to the account-type DAO and returns the DAO's result unchanged. Callers reach it through
 * GetInstance. The single instance is built by the static initializer, and its constructor fetches
 * the DAO once. Every method rethrows any DAO exception as it is. No method opens a transaction,
 * and the class does not derive from BaseBLL as FeedBackBLL and OrderInfoBLL do.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IBatisNet.DataAccess;

using PELNODEX.Common.Enum;
using PELNODEX.Common;
using PELNODEX.Model;


namespace PELNODEX.BLL
{
	/// <summary>
	/// Business Logic Layer ---> AccountTypeBLL
	/// </summary>
	public class AccountTypeBLL
	{
        IDaoManager daoManager = DAL.ServiceConfig.Instance.DaoManager;        
        private DAL.Interface.IAccountTypeDao dao = null;
        /// <summary>
        /// Built by the static field initializer, so the private constructor runs once per
        /// application domain and GetInstance never returns null.
        /// </summary>
        private static AccountTypeBLL instance = new AccountTypeBLL();
        private AccountTypeBLL()
        {
            // The DAO is fetched once here and reused by every later call, because the instance
            // lives for the life of the application domain.
            dao = DAL.Dao.AccountTypeSqlMapDao.GetInstance();
        }
        /// <summary>
        /// 获取实例
        /// </summary>
        /// <returns>AccountTypeBLL</returns>
        public static AccountTypeBLL GetInstance()
        {
            return instance;
        }

		/// <summary>
		/// proc_select_AccountTypeMaxCounts
		/// 获取数据库表里的最大记录数
		/// </summary>
		public int GetMaxCounts()
		{
			try
			{
				int Result = dao.GetMaxCounts();
				return Result;
			}
			catch
			{
				throw;
			}
		}
		
		/// <summary>
		/// proc_select_AccountType
		/// 获取AccountType列表
		/// </summary>
		public IList<AccountType> GetList()
		{
			try
			{
				IList<AccountType> Result = dao.GetList();
				return Result;
			}
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// proc_select_AccountTypeBy_Parameter
        /// 获取AccountType列表
        /// </summary>
		private IList<AccountType> GetListByParameters(object TopCounts, AccountType accounttype)
		{
			try
			{
				Hashtable ht=new  Hashtable();
				ht.Add("TopCounts",TopCounts);
				// The DAO receives a table holding only the TopCounts key, with the value passed
				// through exactly as the caller gave it.
				IList<AccountType> Result = dao.GetListByParameters(ht);
				return Result;
			}
			catch
			{
				throw;
			}
		}
		
		 
		/// <summary>
		/// proc_select_AccountTypeById
		/// 获取AccountType
		/// </summary>
		public AccountType GetDetail(string accounttypeid)
		{
			try
			{
				return dao.GetDetail(accounttypeid);
			}
			catch
			{
				throw;
			}
		}
		
		/// <summary>
		/// proc_insert_AccountType
		/// 添加AccountType
		/// </summary>
		public  object Add(AccountType accounttype)
		{
			try
			{
				return dao.Add(accounttype);			
			}
			catch
			{
				throw;
			}
		}
		
		/// <summary>
		/// proc_update_AccountType
		/// 修改AccountType
		/// </summary>
		public int Update(AccountType accounttype)
		{
			try
			{
				return dao.Update(accounttype);			
			}
			catch
			{
				throw;
			}
		}
		
		/// <summary>
		/// proc_delete_AccountType
		/// 根据id删除AccountType
		/// </summary>
		public int Delete(string accounttypeid)
		{
			try
			{
				return dao.Delete(accounttypeid);
			}
			catch
			{
				throw;
			}
		}
		
		/// <summary>
		/// proc_delete_AccountType
		/// 根据Model删除AccountType
		/// </summary>
		public int Delete(AccountType accounttype)
		{
			try
			{
				return dao.Delete(accounttype);
			}
			catch
			{
				throw;
			}
		} 

        /// <summary>
        /// 获取会员列表
        /// </summary>
        public IList<AccountType> GetAccountTypeList()
        {
            try
            {
                // The query gets the integer values of mellerexState.ok and mellerexDel.not under
                // the State and IsDel keys. How they filter the rows is decided by the mapped
                // statement behind GetAccountTypeList.
                Hashtable parameters = new Hashtable();
                parameters.Add("State", Convert.ToInt32(mellerexState.ok));
                parameters.Add("IsDel", Convert.ToInt32(mellerexDel.not));

                return dao.GetAccountTypeList(parameters);
            }
            catch
            {
                throw;
            }
        }
	}
}
