/*
 * Gives one shared access object for Links records, built on named mapped statements for counting,
 * listing, filtering, single lookup, insert, update and delete. The instance is created on first
 * read of the Instance property, with a double-checked lock so concurrent first reads still end up
 * with one object. Each method passes its argument straight to an inherited Execute helper and
 * lets any exception through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;
using IBatisNet.Common;
using System.Data.SqlClient;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// Links数据源访问自定义类，此限可实现跟踪接口
    /// </summary>
    public class LinksSqlMapDao : BaseSqlMapDao, ILinksDao
    {

        /// <summary>
        /// 移除此代码的默认构造函数，以便此类是一个单例，无法被其他类实例化 
        /// </summary>
        private LinksSqlMapDao() { }

        /// <summary>
        /// 单件实例，返回ILinksDao静态实例
        /// </summary>
        private static LinksSqlMapDao instance = null;
        /// <summary>
        /// Private lock object used only while the singleton is being created.
        /// </summary>
        private static object syncRoot = new Object();//定义一个同步锁 
        /// <summary>
        /// Returns the shared instance typed as ILinksDao, creating it on the first call.
        /// </summary>
        public static ILinksDao Instance
        {
            // Checks for null before and after taking the lock. The outer check keeps later reads
            // lock-free, and the inner check stops a second thread from building a second
            // instance.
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
                            // Runs at most once through this getter, because the private
                            // constructor blocks outside construction.
                            instance = new LinksSqlMapDao();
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
                // The scalar result is unboxed to int. A null result, or one typed long or
                // decimal, throws InvalidCastException or NullReferenceException here.
                return (int)ExecuteQueryForObject("SelectLinksByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 查找所有Links信息
        /// </summary>
        /// <returns></returns>
        public IList<Links> GetList()
        {
            try
            {
                // "SelectLinks" with a null parameter returns the unfiltered list. GetDetail runs
                // the same statement with a link id.
                return ExecuteQueryForList<Links>("SelectLinks", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据参数objParameters查找页记录
        /// </summary>
        public IList<Links> GetListByParameters(object objParameters)
        {
            try
            {
                // objParameters is untyped, so the mapped statement decides which properties or
                // keys it reads.
                return ExecuteQueryForList<Links>("SelectLinksByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 显示linkid的一个Links实体
        /// </summary>    
        public Links GetDetail(string linkid)
        {
            try
            {
                // If the statement matches no row the result comes back as null. It matches no row
                // for an unknown id.
                return ExecuteQueryForObject<Links>("SelectLinks", linkid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 新增一个Links实体
        /// </summary>
        public object Add(Links links)
        {
            try
            {
                // The untyped result of ExecuteInsert is returned as is.
                return ExecuteInsert("InsertLinks", links);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 更新一个Links实体
        /// </summary>
        public int Update(Links links)
        {
            try
            {
                // The returned int comes from ExecuteUpdate and is passed back unchanged.
                return ExecuteUpdate("UpdateLinks", links);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个Links实体
        /// </summary>
        public int Delete(string linkid)
        {
            try
            {
                return ExecuteDelete("DeleteLinks", linkid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个Links实体
        /// </summary>
        public int Delete(Links links)
        {
            try
            {
                // Only LinkID is forwarded, so this behaves like Delete(string) with that id. A
                // null links argument throws before the call.
                return ExecuteDelete("DeleteLinks", links.LinkID);
            }
            catch
            {
                throw;
            }
        }
    }
}
