/*
 * Reads and writes RequestInfo records through named iBATIS statements on a shared instance that
 * is created lazily. Every read goes through GetFullList, which runs the statement row by row and
 * lets a fresh RequestHandler build the result list instead of mapping rows directly. GetDetail
 * then takes the first row of that list. Inserts, updates and deletes go straight to the base
 * helpers, and the catch blocks rethrow so exceptions reach the caller unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;
using PELNODEX.DAL.Handler;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// RequestInfo数据源访问类
    /// </summary>
    public class RequestInfoSqlMapDao : BaseSqlMapDao, IRequestInfoDao
    {
        private RequestInfoSqlMapDao() { }

        /// <summary>
        /// Stays null until Instance is first read; syncRoot guards its creation.
        /// </summary>
        private static IRequestInfoDao instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// 单件实例
        /// </summary>
        public static IRequestInfoDao Instance
        {
            get
            {
                // Double-checked: the outer test skips the lock once the instance exists, and the
                // inner test stops a thread that waited on the lock from building a second one.
                if (instance == null)
                    lock (syncRoot)
                        if (instance == null)
                        {
                            instance = new RequestInfoSqlMapDao();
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
                // Unboxed straight to int, so a null or non-int statement result throws instead of
                // returning a count.
                return (int)ExecuteQueryForObject("SelectRequestInfoByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 查找所有RequestInfo信息
        /// </summary>
        public IList<RequestInfo> GetList()
        {
            try
            {
                return GetFullList("SelectRequestInfo", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据参数objParameters查找记录
        /// </summary>
        public IList<RequestInfo> SelectListOfConditions(object objParameters)
        {
            try
            {
                return GetFullList("SelectRequestInfoByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 显示一个RequestInfo实体
        /// </summary>
        public RequestInfo GetDetail(string requestid)
        {
            try
            {
                IList<RequestInfo> list = GetFullList("SelectRequestInfo", requestid);
                // No matching row gives null; if several rows come back, only the first is
                // returned.
                return list.Count > 0 ? list[0] : null;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 新增一个RequestInfo实体
        /// </summary>
        public object Add(RequestInfo requestinfo)
        {
            try
            {
                return ExecuteInsert("InsertRequestInfo", requestinfo);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 更新一个RequestInfo实体
        /// </summary>
        public int Update(RequestInfo requestinfo)
        {
            try
            {
                return ExecuteUpdate("UpdateRequestInfo", requestinfo);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个RequestInfo实体
        /// </summary>
        public int Delete(string requestid)
        {
            try
            {
                return ExecuteDelete("DeleteRequestInfo", requestid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个RequestInfo实体
        /// </summary>
        public int Delete(RequestInfo requestinfo)
        {
            try
            {
                // Deletes by RequestID alone; a null requestinfo throws NullReferenceException
                // here.
                return ExecuteDelete("DeleteRequestInfo", requestinfo.RequestID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 分页查找服务请求
        /// </summary>
        public IList<RequestInfo> GetRequestInfoListPage(object objParameters)
        {
            try
            {
                return GetFullList("GetRequestInfoPage", objParameters);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 每行经RequestHandler补上发布人
        /// </summary>
        private IList<RequestInfo> GetFullList(string statementName, object objParameters)
        {
            // A new handler per call keeps each query's rows apart, because every caller shares
            // this one DAO instance.
            RequestHandler handler = new RequestHandler();
            // ExecuteWithRowDelegate hands each row to handler.GetFullList, which fills
            // requestlist; the list is complete only once this call returns.
            ExecuteWithRowDelegate(statementName, objParameters, new RowDelegate(handler.GetFullList));
            return handler.requestlist;
        }
    }
}
