/*
 * Business layer for links between services and keywords, wrapping the keyword-relation DAO in a
 * singleton built on first use. Add stamps state, delete flag and dates before inserting, the
 * other write methods pass straight through, and DisableList hands a parameter map to the DAO's
 * Disable. GetListByKeyList finds relations matching a set of keywords, excluding one service, and
 * turns the service IDs found into a comma-separated list of single-quoted SQL string literals.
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
    /// 服务关键字信息表业务逻辑处理类
    /// </summary>
    public class ServiceKeyRelaBLL
    {
        /// <summary>
        /// Stays null until the first read of Instance.
        /// </summary>
        private static ServiceKeyRelaBLL instance = null;
        private static readonly object syncRoot = new Object(); 
        private IDaoManager daoManager = ServiceConfig.Instance.DaoManager;
        private IServiceKeyRelaDao dao = null;

        private ServiceKeyRelaBLL()
        {
            dao = ServiceKeyRelaSqlMapDao.Instance;
        }
        public static ServiceKeyRelaBLL Instance
        {
            get
            {
                // The outer check avoids the lock after creation. The inner check stops a waiting
                // thread from building a second instance.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new ServiceKeyRelaBLL();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// 获取数据库中服务关键字信息表最大条数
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
                // The bare throw rethrows with the DAO's original stack trace, as in every method
                // of this class.
                throw;
            }
        }

        /// <summary>
        /// 获取数据库中所有服务关键字信息表
        /// </summary>
        /// <returns>所有服务关键字信息表</returns>
        public IList<ServiceKeyRela> GetList()
        {
            try
            {
                IList<ServiceKeyRela> list = dao.GetList();
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 获取数据库中顶部几条服务关键字信息表
        /// </summary>
        /// <param name="TopCounts">几条</param>
        /// <param name="serviceID">服务编号</param>
        /// <returns>顶部几条服务关键字信息表</returns>
        public IList<ServiceKeyRela> GetKeysByServiceID(object TopCounts, string serviceID)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("TopCounts", TopCounts);
                ht.Add("serviceID", serviceID);
                // Filters by service and state only. No isDel key is added, unlike
                // GetListByKeyList.
                ht.Add("state", (int)mellerexState.启用);
                IList<ServiceKeyRela> list = dao.GetListByParameters(ht);
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据服务关键字信息表编号获取详细内容
        /// </summary>
        /// <param name="relaid">服务关键字信息表编号</param>
        /// <returns>服务关键字信息表详细</returns>
        public ServiceKeyRela GetDetail(string relaid)
        {
            try
            {
                return dao.GetDetail(relaid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 添加服务关键字信息表
        /// </summary>
        /// <param name="servicekeyrela">服务关键字信息表实体</param>
        public object Add(ServiceKeyRela servicekeyrela)
        {
            try
            {
                // Overwrites the caller's State, IsDel and date fields, so every new relation
                // starts active and not deleted with all dates at the current time.
                servicekeyrela.State = (int)mellerexState.Active;
                servicekeyrela.IsDel = (int)mellerexDel.NoDel;
                servicekeyrela.CreateDate = DateTime.Now;
                servicekeyrela.UpdateDate = DateTime.Now;
                servicekeyrela.BeginDate = DateTime.Now;
                servicekeyrela.EndDate = DateTime.Now;
                return dao.Add(servicekeyrela);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 修改服务关键字信息表
        /// </summary>
        /// <param name="servicekeyrela">服务关键字信息表实体</param>
        public int Update(ServiceKeyRela servicekeyrela)
        {
            try
            {
                return dao.Update(servicekeyrela);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据服务关键字信息表编号删除服务关键字信息表
        /// </summary>
        /// <param name="relaid">服务关键字信息表编号</param>
        public int Delete(string relaid)
        {
            try
            {
                return dao.Delete(relaid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据服务关键字信息表实体删除服务关键字信息表
        /// </summary>
        /// <param name="servicekeyrela">服务关键字信息表实体</param>
        public int Delete(ServiceKeyRela servicekeyrela)
        {
            try
            {
                return dao.Delete(servicekeyrela);
            }
            catch
            {
                throw;
            }
        }

        public void DisableList(Hashtable ht)
        {
            try
            {
                // The keys the caller puts in the map decide which relations are disabled.
                dao.Disable(ht);
            }
            catch
            {
                throw;
            }
        }

        public string GetListByKeyList(string[] list, string exceptServiceID, int topCounts)
        {
            try
            {
                // An empty keyword array returns null without querying. A null array throws
                // NullReferenceException when Length is read.
                if (list.Length > 0)
                {
                    Hashtable ht = new Hashtable();
                    // Keys are lower case here, and the state, status and delete values are stored
                    // as enum objects rather than cast to int as in GetKeysByServiceID.
                    ht.Add("topCounts", topCounts);
                    ht.Add("list", list);
                    // exceptServiceID is sent under the except key, and the exclusion itself
                    // happens in the DAO query.
                    ht.Add("except", exceptServiceID);
                    // Only active, not-deleted relations whose service is in the ServiceStatus.已审核
                    // state are requested.
                    ht.Add("state", mellerexState.启用);
                    ht.Add("isActive", ServiceStatus.已审核);
                    ht.Add("isDel", mellerexDel.否);
                    IList<ServiceKeyRela> sk = dao.GetListByParameters(ht);
                    string serviceIDList = "";
                    // One entry is written per returned relation, so a service ID appears more
                    // than once if the DAO returns several relations for it.
                    for (int i = 0; i < sk.Count; i++)
                    {
                        // Single quotes inside an ID are doubled, and a null ID becomes an empty
                        // string, so each entry is a well-formed SQL string literal.
                        string serviceID = (sk[i].ServiceID ?? "").Replace("'", "''");
                        if (i == 0)
                        {
                            // Example: IDs A and O'B give 'A','O''B'. No matches give an empty
                            // string, which differs from the null returned for an empty keyword
                            // array.
                            serviceIDList = "'" + serviceID + "'";
                        }
                        else
                        {
                            serviceIDList = serviceIDList + ",'" + serviceID + "'";
                        }
                    }
                    return serviceIDList;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
