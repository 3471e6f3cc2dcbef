/*
 * Business layer for service requests, held as a singleton over the request-info DAO and built on
 * first use. Queries are Hashtable parameter maps sent to SelectListOfConditions, with keys such
 * as TopCounts, StatusID and UserID and a Conditions text carrying the sort order, so the public
 * list methods differ only in the map they build. Add stamps state, delete flag and timestamps
 * before inserting, while Update and both Delete overloads pass straight through. GetPagedList
 * fills a NetPager for the stored-procedure paging call and reads the total count back from that
 * same pager.
 */
using System;
using System.Collections.Generic;
using IBatisNet.DataAccess;
using PELNODEX.DAL;
using PELNODEX.Model;
using PELNODEX.DAL.Interface;
using PELNODEX.Common;
using System.Collections;
using PELNODEX.DAL.Dao;
using PELNODEX.Common.Enum;

namespace PELNODEX.BLL
{
    /// <summary>
    /// 服务请求信息表业务逻辑处理类
    /// </summary>
    public class RequestInfoBLL
    {
        /// <summary>
        /// Stays null until the first read of Instance.
        /// </summary>
        private static RequestInfoBLL instance = null;
        private static readonly object syncRoot = new Object(); 
        private IDaoManager daoManager = ServiceConfig.Instance.DaoManager;
        private IRequestInfoDao dao = null;

        private RequestInfoBLL()
        {
            dao = RequestInfoSqlMapDao.Instance;
        }
        public static RequestInfoBLL Instance
        {
            get
            {
                // The outer check avoids the lock once the instance exists. The inner check stops
                // a thread that waited on the lock from creating a second instance.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new RequestInfoBLL();
                        }
                    }
                }
                return instance;
            }
        }
        /// <summary>
        /// 获取数据库中服务请求信息表最大条数
        /// </summary>
        /// <returns>最大条数</returns>
        public int GetMaxCounts()
        {
            try
            {
                int list = dao.GetMaxCounts();
                return list;
            }
            catch
            {
                // The bare throw rethrows the DAO's exception with its original stack trace. The
                // same pattern is used by every method in this class.
                throw;
            }
        }

        /// <summary>
        /// 获取数据库中所有服务请求信息表
        /// </summary>
        /// <returns>所有服务请求信息表</returns>
        public IList<RequestInfo> GetList()
        {
            try
            {
                IList<RequestInfo> list = dao.GetList();
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        private IList<RequestInfo> GetListByParameters(object obj)
        {
            try
            {
                // Sends the map unchanged to SelectListOfConditions. GetListByStatusID goes
                // through here, while the other list helpers call the DAO method directly.
                IList<RequestInfo> list = dao.SelectListOfConditions(obj);
                return list;
            }
            catch
            {
                throw;
            }
        }
        public IList<RequestInfo> GetListByStatusID(int TopCounts, string statusID)
        {
            try
            {
                // Example: TopCounts 10 and StatusID "2" put both values in the map, and the
                // Conditions text orders the rows by CreateDate, newest first.
                Hashtable ht = new Hashtable();
                ht.Add("TopCounts", TopCounts);
                ht.Add("StatusID", statusID);
                ht.Add("Conditions", "Order By CreateDate Desc");
                IList<RequestInfo> list = GetListByParameters(ht);
                return list;
            }
            catch
            {
                throw;
            }
        }

        private IList<RequestInfo> GetListByConditions(object TopCounts, string userId, string conditions)
        {
            try
            {
                // Shared by GetListByStatusIDOrder. The conditions string is stored in the map
                // exactly as given, next to the caller's TopCounts and UserID.
                Hashtable ht = new Hashtable();
                ht.Add("TopCounts", TopCounts);
                ht.Add("UserID", userId);
                ht.Add("Conditions", conditions);
                IList<RequestInfo> list = dao.SelectListOfConditions(ht);
                return list;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="statusID">状态编号</param>
        public IList<RequestInfo> GetListOfAllNewRequest(string statusID)
        {
            try
            {
                // No TopCounts key is set here, unlike GetListByStatusID, so the query receives
                // only the status and the ordering text.
                Hashtable ht = new Hashtable();
                ht.Add("StatusID", statusID);
                ht.Add("Conditions", "order by CreateDate desc");
                IList<RequestInfo> list = dao.SelectListOfConditions(ht);
                return list;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public IList<RequestInfo> GetListByStatusIDOrder(object TopCounts, string userId)
        {
            try
            {
                // The ordering text sorts by StatusID first, then by CreateDate newest first
                // within each status.
                IList<RequestInfo> list = GetListByConditions(TopCounts, userId, "order by StatusID,CreateDate desc");
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据服务请求编号获取详细内容
        /// </summary>
        /// <param name="requestid">服务请求编号</param>
        /// <returns>服务请求详细</returns>
        public RequestInfo GetDetail(string requestid)
        {
            try
            {
                return dao.GetDetail(requestid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 添加服务请求
        /// </summary>
        /// <param name="requestinfo">服务请求实体</param>
        public object Add(RequestInfo requestinfo)
        {
            try
            {
                // Overwrites the caller's State, IsDel and date fields, so every new request
                // starts active and not deleted with all four dates at the current time. Each
                // DateTime.Now is read separately.
                requestinfo.State = (int)mellerexState.Active;
                requestinfo.IsDel = (int)mellerexDel.NoDel;
                requestinfo.CreateDate = DateTime.Now;
                requestinfo.UpdateDate = DateTime.Now;
                requestinfo.BeginDate = DateTime.Now;
                requestinfo.EndDate = DateTime.Now;
                return dao.Add(requestinfo);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 修改服务请求
        /// </summary>
        /// <param name="requestinfo">服务请求实体</param>
        public int Update(RequestInfo requestinfo)
        {
            try
            {
                // Passes the entity unchanged. Unlike Add, no field is stamped here, so UpdateDate
                // stays whatever the caller set.
                return dao.Update(requestinfo);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据服务请求编号删除服务请求
        /// </summary>
        /// <param name="requestid">服务请求编号</param>
        public int Delete(string requestid)
        {
            try
            {
                return dao.Delete(requestid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据服务请求实体删除服务请求
        /// </summary>
        /// <param name="requestinfo">服务请求实体</param>
        public int Delete(RequestInfo requestinfo)
        {
            try
            {
                return dao.Delete(requestinfo);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 获取分页列表;
        /// 分页列表是通过存储过程实现的
        /// </summary>
        /// <param name="pager">分页实体</param>
        /// <returns>分页列表是通过存储过程实现的</returns>
        public IList<RequestInfo> GetRequestInfoListPage(NetPager pager)
        {
            try
            {
                return dao.GetRequestInfoListPage(pager);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 获取分页列表,返回记录总数;
        /// 分页列表是通过存储过程实现的
        /// </summary>
        /// <param name="pagesize">页容量</param>
        /// <param name="pageindex">页码</param>
        /// <param name="sqlwhere">查询条件</param>
        /// <param name="recordcount">记录总数</param>
        /// <returns>IList<RequestInfo> 实体列表</returns>
        public IList<RequestInfo> GetPagedList(int pagesize, int pageindex, string sqlwhere, ref int recordcount)
        {
            try
            {
                // Newest first, with RequestID breaking ties between rows that share a CreateDate,
                // so the order of rows is fully determined across pages.
                string order = "CreateDate desc,RequestID desc";

                NetPager pager = new NetPager();
                pager.PageIndex = pageindex;
                pager.TableName = "RequestInfo";
                pager.PrimaryKey = "RequestID";
                // The where text goes into the pager exactly as the caller built it. This method
                // adds no filter of its own.
                pager.Where = sqlwhere;
                pager.Order = order;
                // SortType is set to the Multi value of NetPager.SqlSortType to go with the
                // two-column order text above.
                pager.SortType = (int)NetPager.SqlSortType.Multi;
                pager.PageSize = pagesize;

                IList<RequestInfo> list = GetRequestInfoListPage(pager);
                // TotalCount is read after the call, so the total is whatever the paging call
                // stored on this pager object. recordcount is left unchanged if an exception is
                // thrown.
                recordcount = pager.TotalCount;
                return list;
            }
            catch
            {
                throw;
            }
        }
    }
}
