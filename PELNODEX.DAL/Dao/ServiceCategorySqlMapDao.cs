/*
 * Gives access to ServiceCategory records through named iBATIS statements, using the same lazily
 * created shared-instance pattern as the other DAOs. Reads, inserts, updates and deletes forward
 * their argument to the BaseSqlMapDao helpers and rethrow any exception unchanged. GetJsonList
 * builds on GetList, so the JSON it returns holds exactly the categories the list statement
 * yields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;
using Newtonsoft.Json;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// ServiceCategory数据源访问类
    /// </summary>
    public class ServiceCategorySqlMapDao : BaseSqlMapDao, IServiceCategoryDao
    {
        private ServiceCategorySqlMapDao() { }

        /// <summary>
        /// Null until the Instance getter first runs; syncRoot is the lock object used to create it
        /// exactly once.
        /// </summary>
        private static IServiceCategoryDao instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// 单件实例
        /// </summary>
        public static IServiceCategoryDao Instance
        {
            get
            {
                // The second null check inside the lock stops a thread that waited on the lock
                // from replacing an instance another thread has just made.
                if (instance == null)
                    lock (syncRoot)
                        if (instance == null)
                        {
                            instance = new ServiceCategorySqlMapDao();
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
                // An unboxing cast: the statement has to return a boxed int, and a null result
                // throws.
                return (int)ExecuteQueryForObject("SelectServiceCategoryByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 查找所有ServiceCategory信息
        /// </summary>
        public IList<ServiceCategory> GetList()
        {
            try
            {
                return ExecuteQueryForList<ServiceCategory>("SelectServiceCategory", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据参数objParameters查找记录
        /// </summary>
        public IList<ServiceCategory> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<ServiceCategory>("SelectServiceCategoryByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 显示一个ServiceCategory实体
        /// </summary>
        public ServiceCategory GetDetail(ServiceCategory servicecategory)
        {
            try
            {
                // Passes the whole entity, not an id, to the statement GetList also runs, and
                // reads a single object back.
                return ExecuteQueryForObject<ServiceCategory>("SelectServiceCategory", servicecategory);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 新增一个ServiceCategory实体
        /// </summary>
        public object Add(ServiceCategory servicecategory)
        {
            try
            {
                return ExecuteInsert("InsertServiceCategory", servicecategory);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 更新一个ServiceCategory实体
        /// </summary>
        public int Update(ServiceCategory servicecategory)
        {
            try
            {
                return ExecuteUpdate("UpdateServiceCategory", servicecategory);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个ServiceCategory实体
        /// </summary>
        public int Delete(string categoryid)
        {
            try
            {
                return ExecuteDelete("DeleteServiceCategory", categoryid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个ServiceCategory实体
        /// </summary>
        public int Delete(ServiceCategory servicecategory)
        {
            try
            {
                // Only CategoryID is sent, so this deletes the same rows as Delete(string) called
                // with that id.
                return ExecuteDelete("DeleteServiceCategory", servicecategory.CategoryID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 全部服务分类的JSON数组
        /// </summary>
        public string GetJsonList()
        {
            try
            {
                // Json.NET writes the list as a JSON array, so an empty list serializes to []; a
                // query failure propagates instead of producing any text.
                return JsonConvert.SerializeObject(GetList());
            }
            catch
            {
                throw;
            }
        }
    }
}
