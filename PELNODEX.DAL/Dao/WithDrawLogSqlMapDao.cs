/*
 * Gives one shared access object for WithDrawLog records through named mapped statements. It adds
 * a per-user total amount and a per-user list. The instance is built once, when the class is
 * initialised, and returned by GetInstance. Each method makes one inherited Execute call and lets
 * any exception pass through unchanged.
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
  /// WithDrawLog数据源访问自定义类，此限可实现跟踪接口
  /// </summary>
  public class WithDrawLogSqlMapDao : BaseSqlMapDao, IWithDrawLogDao
  {
    /// <summary>
    /// Private constructor, so the static field below is the only way to get an instance.
    /// </summary>
    private WithDrawLogSqlMapDao() { }

    /// <summary>
    /// 单件实例，返回IWithDrawLogDao静态实例
    /// </summary>
    private static WithDrawLogSqlMapDao instance = new WithDrawLogSqlMapDao();
    /// <summary>
    /// Returns the instance the field initializer already built. No locking is needed because
    /// static initialization runs once.
    /// </summary>
    public static IWithDrawLogDao GetInstance()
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
        // Unboxed to int, so a null or non-int scalar throws.
        return (int)ExecuteQueryForObject("SelectWithDrawLogByMaxCounts", null);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 查找所有WithDrawLog信息
    /// </summary>
    /// <returns></returns>
    public IList<WithDrawLog> GetList()
    {
      try
      {
        // A null parameter gives the unfiltered "SelectWithDrawLog" result. GetDetail runs the
        // same statement with an id.
        return ExecuteQueryForList<WithDrawLog>("SelectWithDrawLog", null);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 根据参数objParameters查找页记录
    /// </summary>
    public IList<WithDrawLog> GetListByParameters(Object objParameters)
    {
      try
      {
        // objParameters is untyped, and the mapped statement decides which members it reads.
        return ExecuteQueryForList<WithDrawLog>("SelectWithDrawLogByParameters", objParameters);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 显示withdrawlogid的一个WithDrawLog实体
    /// </summary>    
    public WithDrawLog GetDetail(string withdrawlogid)
    {
      try
      {
        // An id with no matching row gives null.
        return ExecuteQueryForObject<WithDrawLog>("SelectWithDrawLog", withdrawlogid);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 新增一个WithDrawLog实体
    /// </summary>
    public object Add(WithDrawLog withdrawlog)
    {
      try
      {
        // Returns ExecuteInsert's untyped result.
        return ExecuteInsert("InsertWithDrawLog", withdrawlog);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 更新一个WithDrawLog实体
    /// </summary>
    public int Update(WithDrawLog withdrawlog)
    {
      try
      {
        return ExecuteUpdate("UpdateWithDrawLog", withdrawlog);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 删除一个WithDrawLog实体
    /// </summary>
    public int Delete(string withdrawlogid)
    {
      try
      {
        return ExecuteDelete("DeleteWithDrawLog", withdrawlogid);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 删除一个WithDrawLog实体
    /// </summary>
    public int Delete(WithDrawLog withdrawlog)
    {
      try
      {
        // Forwards only WithdrawLogID. A null argument throws before the delete.
        return ExecuteDelete("DeleteWithDrawLog", withdrawlog.WithdrawLogID);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 根据用户ID
    /// 获取随单金
    /// </summary>
    /// <param name="objParameters"></param>
    /// <returns></returns>
    public decimal GetTotalAmountByUserId(Object objParameters)
    {
      try
      {
        // Convert.ToDecimal turns a null result into 0. A user with no matching rows therefore
        // gets 0 instead of an exception, unlike the int casts in GetMaxCounts.
        return Convert.ToDecimal(ExecuteQueryForObject("SelectTotalAmountByUserId", objParameters));
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 根据用户ID查找记录
    /// </summary>
    public IList<WithDrawLog> GetWithDrawListByUserId(string userId)
    {
      try
      {
        // The user id string is the statement's only parameter, and the rows are returned as
        // mapped.
        return ExecuteQueryForList<WithDrawLog>("SelectWithDrawListByUserId", userId);
      }
      catch
      {
        throw;
      }
    }
  }
}
