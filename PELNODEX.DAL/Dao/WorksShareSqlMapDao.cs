/*
 * Gives one shared access object for WorksShare records: single lookup, list, filtered list,
 * insert, update, delete and a paged query. In the paged query, ShareHandler fills out each row
 * with its owner and its related service before the row is collected. The instance is created on
 * first read of Instance, with a double-checked lock. Any exception is rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PELNODEX.DAL.Interface;
using PELNODEX.DAL.Handler;
using PELNODEX.Model;
using IBatisNet.DataMapper;
using IBatisNet.Common;
using System.Data.SqlClient;

namespace PELNODEX.DAL.Dao
{
  /// <summary>
  /// WorksShare数据源访问自定义类，此限可实现跟踪接口
  /// </summary>
  public class WorksShareSqlMapDao : BaseSqlMapDao, IWorksShareDao
  {

    /// <summary>
    /// 移除此代码的默认构造函数，以便此类是一个单例，无法被其他类实例化 
    /// </summary>
    private WorksShareSqlMapDao() { }

    /// <summary>
    /// 单件实例，返回IWorksShareDao静态实例
    /// </summary>
    private static WorksShareSqlMapDao instance = null;
    /// <summary>
    /// Private lock object used only to guard singleton creation.
    /// </summary>
    private static object syncRoot = new Object();//定义一个同步锁 
    /// <summary>
    /// Returns the shared instance as IWorksShareDao, creating it on first use.
    /// </summary>
    public static IWorksShareDao Instance
    {
      // Checks null outside and inside the lock. Later reads stay lock-free, and a thread that
      // waited on the lock does not create a second instance.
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
              // The private constructor is only reached from here.
              instance = new WorksShareSqlMapDao();
            }

        return instance;
      }
    }

    /// <summary>
    /// 显示shareid的一个WorksShare实体
    /// </summary>    
    public WorksShare GetDetail(string shareid)
    {
      try
      {
        // GetDetail and GetList share "SelectWorksShare". Here it runs with a share id, and no
        // match gives null.
        return ExecuteQueryForObject<WorksShare>("SelectWorksShare", shareid);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 查找所有WorksShare信息
    /// </summary>
    /// <returns></returns>
    public IList<WorksShare> GetList()
    {
      try
      {
        // Null parameter, so the same statement returns every row.
        return ExecuteQueryForList<WorksShare>("SelectWorksShare", null);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 根据参数objParameters查找页记录
    /// </summary>
    public IList<WorksShare> GetListByParams(Object objParameters)
    {
      try
      {
        // Passes objParameters straight through. The rows are not filled out by ShareHandler.
        return ExecuteQueryForList<WorksShare>("SelectWorksShareByParams", objParameters);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 新增一个WorksShare实体
    /// </summary>
    public object Add(WorksShare worksshare)
    {
      try
      {
        // Returns ExecuteInsert's untyped result unchanged.
        return ExecuteInsert("InsertWorksShare", worksshare);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// 更新一个WorksShare实体
    /// </summary>
    public int Update(WorksShare worksshare)
    {
      try
      {
        return ExecuteUpdate("UpdateWorksShare", worksshare);
      }
      catch
      {
        throw;
      }
    }
    /// <summary>
    /// 删除一个WorksShare实体
    /// </summary>
    public int Delete(string shareid)
    {
      try
      {
        // Deletes by share id. This class has no overload that takes an entity.
        return ExecuteDelete("DeleteWorksShare", shareid);
      }
      catch
      {
        throw;
      }
    }

    #region IWorksShareDao 成员


    /// <summary>
    /// Runs the "GetPagedShare" statement with pager as its parameter. ShareHandler's GetFullList
    /// is called per row, and the filled-out shares it collects are returned.
    /// </summary>
    public IList<WorksShare> GetPagedShare(NetPager pager)
    {
      // Created before the try block, one per call, so sharelist starts empty and holds only this
      // page.
      ShareHandler handler = new ShareHandler();
      try
      {
        // ShareHandler.GetFullObject calls ServiceInfoSqlMapDao.GetDetail, so loading a page can
        // delete services whose owner or category is missing.
        ExecuteWithRowDelegate("GetPagedShare", pager, 
          new IBatisNet.DataMapper.RowDelegate(handler.GetFullList));
        return handler.sharelist;
      }
      catch (Exception)
      {
        throw;
      }
    }

    #endregion
  }
}
