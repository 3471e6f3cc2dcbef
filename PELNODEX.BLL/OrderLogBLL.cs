/*
 * Wraps the order log DAO. Every public method forwards to the one DAO obtained in the private
 * constructor and rethrows any exception unchanged. Add fills in fixed defaults before inserting.
 * GetListByOrderId builds a parameter table that narrows one order's log to its live rows. Callers
 * reach the shared object through GetInstance rather than an Instance property.
 */
using System;
using System.Collections.Generic;
using IBatisNet.DataAccess;
using PELNODEX.DAL;
using PELNODEX.Model;
using System.Collections;
using PELNODEX.DAL.Dao;
using PELNODEX.Common;

namespace PELNODEX.BLL
{
    public class OrderLogBLL
    {
        //得到一个对象实体
        private IDaoManager daoManager = ServiceConfig.Instance.DaoManager;
        /// <summary>
        /// Assigned once in the constructor, and read by every method, so it is never null once the
        /// instance exists.
        /// </summary>
        PELNODEX.DAL.Interface.IOrderLogDao dao = null;
        #region 构造函数
        /// <summary>
        /// This singleton is created eagerly when the type initializes, so GetInstance needs no
        /// locking.
        /// </summary>
        private static OrderLogBLL instance = new OrderLogBLL();
        private OrderLogBLL()
        {
            // This runs during static initialization of instance, so an exception thrown here
            // surfaces as a TypeInitializationException on first use of the class.
            dao = OrderLogSqlMapDao.GetInstance();
        }
        #endregion
        #region 单例模式

        public static OrderLogBLL GetInstance()
        {
            return instance;
        }
        #endregion


        /// <summary>
        /// 得到本系统的总词条数
        /// </summary>
        public int GetMaxCounts()
        {
            // The bare throw rethrows the original exception with its stack trace intact, so this
            // try block adds no handling of its own.
            try
            {
                int iMaxRow = dao.GetMaxCounts();
                return iMaxRow;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据过滤条件取得词条的前几行
        /// 如果过滤条件类和总行数均为空则返回整个表
        /// </summary>
        public IList<OrderLog> GetList()
        {
            try
            {
                IList<OrderLog> list = dao.GetList();
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only TopCounts goes into the parameter table, and the orderlog argument is never read.
        /// </summary>
        private IList<OrderLog> GetListByParameters(Object TopCounts, OrderLog orderlog)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("TopCounts", TopCounts);
                IList<OrderLog> list = dao.GetListByParameters(ht);
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 返回一个用键值为关键字的对象
        /// 键值字段是主关键字
        /// 因此只可能有一条记录
        /// </summary>
        public OrderLog GetDetail(string historyid)
        {
            try
            {
                // The key string goes to the DAO directly, with no probe entity built first. A
                // missing row yields whatever the DAO returns for no match.
                OrderLog detail = dao.GetDetail(historyid);
                return detail;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fills in all four dates with the current time, and sets StatusID to 0 and Title to empty
        /// before inserting. Any values the caller passed for these fields are replaced.
        /// </summary>
        public object Add(OrderLog orderlog)
        {
            try
            {
                orderlog.BeginDate = DateTime.Now;
                orderlog.CreateDate = DateTime.Now;
                orderlog.EndDate = DateTime.Now;
                orderlog.UpdateDate = DateTime.Now;

                orderlog.StatusID = 0;
                orderlog.Title = "";

                // Convert.ToInt32 on an enum value gives its underlying integer, the same result
                // as a cast.
                orderlog.State = Convert.ToInt32(Common.Enum.mellerexState.Active);
                orderlog.IsDel = Convert.ToInt32(Common.Enum.mellerexDel.NoDel);

                // No ID is assigned here, so the returned object is whatever the DAO's insert
                // yields.
                return dao.Add(orderlog);
            }
            catch
            {
                throw;
            }
        }

        public int Update(OrderLog orderlog)
        {
            try
            {
                int iRow = dao.Update(orderlog);
                return iRow;
            }
            catch
            {
                throw;
            }
        }

        public int Delete(string historyid)
        {
            try
            {

                // Deletes by key string, while the overload below passes the whole entity to the
                // DAO's matching overload.
                int iRow = dao.Delete(historyid);
                return iRow;
            }
            catch
            {
                throw;
            }
        }

        public int Delete(OrderLog orderlog)
        {
            try
            {

                int iRow = dao.Delete(orderlog);
                return iRow;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns only active, undeleted log entries for the order. The enum values are converted
        /// to int to match the mapped integer columns.
        /// </summary>
        public IList<OrderLog> GetListByOrderId(string orderId)
        {
            try
            {
                Hashtable ht = new Hashtable();
                // These keys are read by name as statement parameters, so renaming one here breaks
                // the match with the mapped statement.
                ht.Add("OrderId", orderId);
                ht.Add("State", Convert.ToInt32(Common.Enum.mellerexState.Active));
                ht.Add("IsDel", Convert.ToInt32(Common.Enum.mellerexDel.NoDel));

                return dao.GetListByOrderId(ht);
            }
            catch
            {
                throw;
            }
        }
    }
}
