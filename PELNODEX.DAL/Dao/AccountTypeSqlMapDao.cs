/*
 * Gives the rest of the data layer one shared object for reading and writing AccountType records
 * through named mapped statements. The single instance is created once, when the class is first
 * initialised, and GetInstance hands it out. Each public method makes one call to the inherited
 * Execute helpers. Each catch block rethrows with a bare throw, so callers get the original
 * exception and stack trace unchanged.
 */
using System;
using System.Collections.Generic;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;
using IBatisNet.Common;
using System.Collections;
using System.Data.SqlClient;

namespace PELNODEX.DAL.Dao
{
  /// <summary>
  /// AccountType数据源访问自定义类，此限可实现跟踪接口
  /// </summary>
  public class AccountTypeSqlMapDao : BaseSqlMapDao, IAccountTypeDao
  {
    /// <summary>
    /// 移除此代码的默认构造函数，以便此类是一个单例，无法被其他类实例化 
    /// </summary>
    private AccountTypeSqlMapDao() { }

    /// <summary>
    /// 单件实例，返回IAccountTypeDao静态实例
    /// </summary>
    private static AccountTypeSqlMapDao instance = new AccountTypeSqlMapDao();
    /// <summary>
    /// Returns the instance the static field initializer already built, so no locking is needed and
    /// every caller shares one object.
    /// </summary>
    public static IAccountTypeDao GetInstance()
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
        // The statement must return a boxed int: the cast throws if the result is null or another
        // numeric type, for example a long.
        return (int)ExecuteQueryForObject("SelectAccountTypeByMaxCounts", null);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 查找所有AccountType信息
    /// </summary>
    /// <returns></returns>
    public IList<AccountType> GetList()
    {
      try
      {
        return ExecuteQueryForList<AccountType>("SelectAccountType", null);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 根据参数objParameters查找页记录
    /// </summary>
    public IList<AccountType> GetListByParameters(Object objParameters)
    {
      try
      {
        return ExecuteQueryForList<AccountType>("SelectAccountTypeByParameters", objParameters);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 显示accounttypeid的一个AccountType实体
    /// </summary>    
    public AccountType GetDetail(string accounttypeid)
    {
      try
      {
        // Uses the same "SelectAccountType" statement as GetList. Here the id is passed as the
        // parameter instead of null, and the result is read as a single object.
        return ExecuteQueryForObject<AccountType>("SelectAccountType", accounttypeid);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 新增一个AccountType实体
    /// </summary>
    public object Add(AccountType accounttype)
    {
      try
      {
        // Passes back whatever ExecuteInsert returns as an untyped object. Callers must cast it
        // themselves.
        return ExecuteInsert("InsertAccountType", accounttype);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 更新一个AccountType实体
    /// </summary>
    public int Update(AccountType accounttype)
    {
      try
      {
        return ExecuteUpdate("UpdateAccountType", accounttype);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 删除一个AccountType实体
    /// </summary>
    public int Delete(string accounttypeid)
    {
      try
      {
        return ExecuteDelete("DeleteAccountType", accounttypeid);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 删除一个AccountType实体
    /// </summary>
    public int Delete(AccountType accounttype)
    {
      try
      {
        // Only AccountTypeID is sent to the delete statement, so this gives the same result as
        // Delete(string) with that id. A null accounttype throws before any query runs.
        return ExecuteDelete("DeleteAccountType", accounttype.AccountTypeID);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 获取充值类型列表
    /// </summary>
    /// <param name="objParameters"></param>
    /// <returns></returns>
    public IList<AccountType> GetAccountTypeList(Object objParameters)
    {
      try
      {
        // Uses the "SelectList" statement, which is not prefixed with the entity name like the
        // other statements here. Its filter comes entirely from objParameters.
        return ExecuteQueryForList<AccountType>("SelectList", objParameters);
      }
      catch
      {
        throw;
      }
    }
  }
}
