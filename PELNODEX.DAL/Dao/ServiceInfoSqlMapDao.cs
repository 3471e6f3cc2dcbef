/*
 * Gives one shared access object for ServiceInfo records. Several of its queries are completed row
 * by row through ServiceHandler. For list queries, a fresh ServiceHandler's GetFullList is passed
 * in as a RowDelegate, so each mapped row is filled out with owner, category, attachments,
 * keywords and extras before it is collected. GetDetail fills out the single result the same way.
 * ServiceHandler itself calls back into this class's Delete when a service's owner or category is
 * not found, so a read here can delete rows and return fewer services than the query matched. The
 * single instance is created lazily under a lock.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;
using IBatisNet.Common;
using System.Data.SqlClient;
using PELNODEX.DAL.Handler;
using Newtonsoft.Json;

namespace PELNODEX.DAL.Dao
{
  /// <summary>
  /// ServiceInfo数据源访问自定义类，此限可实现跟踪接口
  /// </summary>
  [Serializable]
  public class ServiceInfoSqlMapDao : BaseSqlMapDao, IServiceInfoDao
  {
    /// <summary>
    /// 移除此代码的默认构造函数，以便此类是一个单例，无法被其他类实例化 
    /// </summary>
    private ServiceInfoSqlMapDao() { }

    /// <summary>
    /// 单件实例，返回ServiceInfo静态实例
    /// </summary>
    private static ServiceInfoSqlMapDao instance = null;
    /// <summary>
    /// Private lock object that guards creation of the single instance.
    /// </summary>
    private static object syncRoot = new Object();//定义一个同步锁 
    /// <summary>
    /// Returns the shared instance, creating it on first use. ServiceHandler, MessageHandler and
    /// ShareHandler all reach this class through this property.
    /// </summary>
    public static IServiceInfoDao Instance
    {
      // The first null check avoids the lock after creation. The second one, inside the lock,
      // stops a waiting thread from creating another instance.
      get
      {
        /****************************************************/
        /* 使用锁定是防止两个线程同时进入创建实例代码*/
        /* 从而保护单件实例。
        /****************************************************/
        if (instance == null)
          lock (syncRoot)
            if (instance == null)
            {
              // The only place the private constructor is called.
              instance = new ServiceInfoSqlMapDao();
            }

        return instance;
      }
    }

    /// <summary>
    /// 取得最大记录数
    /// </summary>    
    public int GetMaxCounts()
    {
      try
      {
        // The count comes back boxed and is unboxed to int. A null or non-int result throws.
        return (int)ExecuteQueryForObject("SelectServiceInfoByMaxCounts", null);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 查找所有ServiceInfo信息
    /// </summary>
    /// <returns></returns>
    public IList<ServiceInfo> GetList()
    {
      try
      {
        // Plain rows from "SelectServiceInfo", not filled out by ServiceHandler, so fields such as
        // User, CategoryName and AttachList stay as mapped.
        return ExecuteQueryForList<ServiceInfo>("SelectServiceInfo", null);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 根据Status组合状态获取显示记录
    /// </summary>
    public IList<ServiceInfo> GetListByStatus(object objParameters)
    {
      try
      {
        // Returns the mapped rows directly, with no handler step.
        return ExecuteQueryForList<ServiceInfo>("SelectServiceInfoByStatus", objParameters);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 根据参数objParameters查找页记录
    /// </summary>
    public IList<ServiceInfo> GetListByParameters(Object objParameters)
    {
      try
      {
        // A new handler for each call, so its servicelist starts empty and holds only this query's
        // rows.
        ServiceHandler handler = new ServiceHandler();
        // Each row is passed to handler.GetFullList. That method skips rows whose owner or
        // category is missing, and deletes them, so the list returned below can be shorter than
        // the rows matched.
        ExecuteWithRowDelegate("SelectServiceInfoByParameters", objParameters,
          new RowDelegate(handler.GetFullList));
        return handler.servicelist;
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 显示serviceid的一个ServiceInfo实体
    /// </summary>    
    public ServiceInfo GetDetail(Hashtable ht)
    {
      try
      {
        // ht is the statement's parameter. MessageHandler and ShareHandler pass only a ServiceID
        // key. If no row matches, service is null.
        ServiceInfo service = ExecuteQueryForObject<ServiceInfo>("SelectServiceInfo", ht);
        ServiceHandler handler = new ServiceHandler();
        // A null service comes back as null. A service whose owner or category is missing is
        // deleted and also comes back as null, so callers must handle null either way.
        return handler.GetFullService(service);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 新增一个ServiceInfo实体
    /// </summary>
    public object Add(ServiceInfo serviceinfo)
    {
      try
      {
        // Returns ExecuteInsert's untyped result unchanged.
        return ExecuteInsert("InsertServiceInfo", serviceinfo);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 更新一个ServiceInfo实体
    /// </summary>
    public int Update(ServiceInfo serviceinfo)
    {
      try
      {
        return ExecuteUpdate("UpdateServiceInfo", serviceinfo);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 删除一个ServiceInfo实体
    /// </summary>
    public int Delete(string serviceid)
    {
      try
      {
        return ExecuteDelete("DeleteServiceInfo", serviceid);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 删除一个ServiceInfo实体
    /// </summary>
    public int Delete(ServiceInfo serviceinfo)
    {
      try
      {
        // Reads ServiceID before the call, so a null serviceinfo throws. ServiceHandler uses this
        // overload to remove a service that has no owner or category.
        return ExecuteDelete("DeleteServiceInfo", serviceinfo.ServiceID);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 查询服务及其附件以列表的方式返回
    /// </summary>
    /// <param name="objParameters"></param>
    /// <returns></returns>
    public IList<ServiceInfo> GetServiceInfoListPage(Object objParameters)
    {
      try
      {
        // Fresh handler per call, so the page holds only the rows from this query.
        ServiceHandler handler = new ServiceHandler();
        // Same row-by-row completion as GetListByParameters, but over "GetServiceInfoPage". A page
        // can come back with fewer items than the rows matched.
        ExecuteWithRowDelegate("GetServiceInfoPage", objParameters,
          new RowDelegate(handler.GetFullList));
        return handler.servicelist;
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 根据用户ID获取用户其他服务
    /// </summary>
    /// <param name="objParameters"></param>
    /// <returns></returns>
    public IList<ServiceInfo> GetUserServiceElseByUserId(Object objParameters)
    {
      try
      {
        // Plain mapped rows, with no ServiceHandler step.
        return ExecuteQueryForList<ServiceInfo>("SelectUserServiceElseByUserId",
          objParameters);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 根据用户ID查询服务
    /// </summary>
    /// <param name="objParameters"></param>
    /// <returns></returns>
    public IList<ServiceInfo> GetServiceListByUserId(Object objParameters)
    {
      try
      {
        // Returns the mapped rows directly, not filled out.
        return ExecuteQueryForList<ServiceInfo>("SelectListByUserId", objParameters);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 获取用户好评率总和
    /// </summary>
    /// <param name="userId"></param>
    /// <returns></returns>
    public int GetGoodRateSumByUserId(string userId)
    {
      try
      {
        // The sum is unboxed to int. If the statement yields null, for example when no rows are
        // summed, the cast throws.
        return (int)ExecuteQueryForObject("SelectGoodRateSumByUserId", userId);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 获取用户差评率总和
    /// </summary>
    /// <param name="userId"></param>
    /// <returns></returns>
    public int GetBadRateSumByUserId(string userId)
    {
      // Same int unboxing as the good-rate sum. This method has no try block, but exceptions still
      // reach the caller unchanged.
      return (int)ExecuteQueryForObject("SelectBadRateSumByUserId", userId);
    }

    /// <summary>
    /// 根据标题或描述模糊查询服务并以列表的方式返回
    /// </summary>
    /// <param name="ht"></param>
    /// <returns></returns>
    public IList<ServiceInfo> GetListByTitleOrDesc(Hashtable ht)
    {
      try
      {
        // New handler, so servicelist holds only matches for this search.
        ServiceHandler handler = new ServiceHandler();
        // Each match passes through GetFullList, which drops, and deletes, services whose owner or
        // category is missing.
        ExecuteWithRowDelegate("SelectListByTitleOrDesc", ht,
          new RowDelegate(handler.GetFullList));
        return handler.servicelist;
      }
      catch
      {
        throw;
      }
    }
  }
}
