/*
 * Gives shared access to BlackList records through named mapped statements: count, list, filtered
 * list, single lookup, insert, update and delete. The single instance is created lazily the first
 * time the Instance property is read, and a lock keeps two threads from each building one. Each
 * method makes one call to an inherited Execute helper and rethrows any exception unchanged with a
 * bare throw.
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
    /// BlackList数据源访问自定义类，此限可实现跟踪接口
    /// </summary>
    public class BlackListSqlMapDao : BaseSqlMapDao, IBlackListDao
    {

        /// <summary>
        /// 移除此代码的默认构造函数，以便此类是一个单例，无法被其他类实例化 
        /// </summary>
        private BlackListSqlMapDao() { }

        /// <summary>
        /// 单件实例，返回BlackListDao静态实例
        /// </summary>
        private static BlackListSqlMapDao instance = null;
        /// <summary>
        /// Private lock object used only by the Instance getter, so outside code cannot lock on the
        /// same object and block creation.
        /// </summary>
        private static object syncRoot = new Object();//定义一个同步锁 
        /// <summary>
        /// Exposed through the interface type, so callers see only the IBlackListDao members.
        /// </summary>
        public static IBlackListDao Instance
        {
            // The first null check skips the lock once the instance exists. The second check,
            // inside the lock, stops a thread that waited on the lock from building a second
            // instance after another thread already built one.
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
                            // Only this getter calls the private constructor, so at most one
                            // instance is created through it.
                            instance = new BlackListSqlMapDao();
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
                // The count statement takes no parameter. Its result is unboxed straight to int,
                // so a null or non-int result throws.
                return (int)ExecuteQueryForObject("SelectBlackListByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 查找所有BlackList信息
        /// </summary>
        /// <returns></returns>
        public IList<BlackList> GetList()
        {
            try
            {
                // Passing null as the parameter runs "SelectBlackList" with no filter. GetDetail
                // runs the same statement with an entity as the filter.
                return ExecuteQueryForList<BlackList>("SelectBlackList", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据参数objParameters查找页记录
        /// </summary>
        public IList<BlackList> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<BlackList>("SelectBlackListByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 显示拉黑一个BlackList实体
        /// </summary>    
        public BlackList GetDetail(BlackList bl)
        {
            try
            {
                // The lookup key is a whole BlackList object rather than an id string, so the
                // mapped statement reads whichever properties it needs from bl.
                return ExecuteQueryForObject<BlackList>("SelectBlackList", bl);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 新增一个BlackList实体
        /// </summary>
        public object Add(BlackList blacklist)
        {
            try
            {
                // Returns ExecuteInsert's untyped result, which the caller must cast.
                return ExecuteInsert("InsertBlackList", blacklist);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 更新一个BlackList实体
        /// </summary>
        public int Update(BlackList blacklist)
        {
            try
            {
                return ExecuteUpdate("UpdateBlackList", blacklist);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个BlackList实体
        /// </summary>
        public int Delete(string listid)
        {
            try
            {
                // Deletes by the ListID key. The entity overload below sends the same value.
                return ExecuteDelete("DeleteBlackList", listid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个BlackList实体
        /// </summary>
        public int Delete(BlackList blacklist)
        {
            try
            {
                // Reads ListID before the call, so a null blacklist throws NullReferenceException
                // and nothing is deleted.
                return ExecuteDelete("DeleteBlackList", blacklist.ListID);
            }
            catch
            {
                throw;
            }
        }
    }
}
