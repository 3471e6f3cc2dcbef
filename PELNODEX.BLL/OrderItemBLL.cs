/*
 * Singleton business facade over the OrderItem DAO. The basic create, read, update and delete
 * calls pass through unchanged. A few query methods build Hashtables of named parameters for the
 * DAO's mapped statements, filtering on service, order, status, state and deletion flag. The
 * instance is created lazily by the Instance getter and binds the DAO singleton in its private
 * constructor. Hashtable keys must match the mapped statements exactly, and their casing differs
 * between methods. Exceptions are rethrown unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PELNODEX.Model;
using PELNODEX.DAL;
using PELNODEX.DAL.Interface;
using IBatisNet.DataAccess;
using PELNODEX.Common.Enum;

namespace PELNODEX.BLL
{
    /// <summary>
    /// OrderItem业务逻辑
    /// </summary>
    public class OrderItemBLL
    {

        /// <summary>
        /// DaoManager
        /// </summary>
        private IDaoManager daoManager = ServiceConfig.Instance.DaoManager;

        /// <summary>
        /// 数据库访问接口
        /// </summary>
        private IOrderItemDao dao = null;

        /// <summary>
        /// 构造方法
        /// </summary>
        private OrderItemBLL()
        {
            // Binds the shared OrderItem DAO, which every method below goes through.
            dao = DAL.Dao.OrderItemSqlMapDao.Instance;
        }

        private static OrderItemBLL instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// 实例
        /// </summary>
        public static OrderItemBLL Instance
        {
            get
            {
                // Double-checked locking: the unlocked test is the fast path, and the locked test
                // keeps a race on first use from building two instances.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new OrderItemBLL();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// 取数据库记录集总数
        /// </summary>
        /// <returns>数据库记录集总数</returns>
        public int GetMaxCounts()
        {
            try
            {
                int result = dao.GetMaxCounts();
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 取数据库记录列表，全表查询
        /// </summary>
        /// <returns>数据库记录列表</returns>
        public IList<OrderItem> GetList()
        {
            try
            {
                IList<OrderItem> result = dao.GetList();
                return result;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 条件查询
        /// </summary>
        /// <param name="TopCounts">返回行数</param>
        /// <param name="orderitem">业务实体</param>
        /// <returns>数据库记录</returns>
        private IList<OrderItem> GetListByParameters(object TopCounts, OrderItem orderitem)
        {
            try
            {
                Hashtable hashtable = new Hashtable();
                // Only the row limit is placed in the map, under TopCounts.
                hashtable.Add("TopCounts", TopCounts);
                IList<OrderItem> result = dao.GetListByParameters(hashtable);
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据主键查找数据库记录
        /// </summary>
        /// <param name="orderitemid">主键</param>
        /// <returns>业务实体</returns>
        public OrderItem GetDetail(string orderitemid)
        {
            try
            {
                // Pass-through lookup by primary key. A missing key yields whatever the DAO
                // returns.
                return dao.GetDetail(orderitemid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 添加新记录
        /// </summary>
        /// <param name="orderitem">业务实体</param>
        /// <returns>主键</returns>
        public object Add(OrderItem orderitem)
        {
            try
            {
                return dao.Add(orderitem);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="orderitem">业务实体</param>
        /// <returns>影响行数</returns>
        public int Update(OrderItem orderitem)
        {
            try
            {
                return dao.Update(orderitem);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据主键删除记录
        /// </summary>
        /// <param name="orderitemid">主键</param>
        /// <returns>影响行数</returns>
        public int Delete(string orderitemid)
        {
            try
            {
                return dao.Delete(orderitemid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="orderitem">业务实体</param>
        /// <returns>影响行数</returns>
        public int Delete(OrderItem orderitem)
        {
            try
            {
                return dao.Delete(orderitem);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据条件获取记录数
        /// </summary>
        public int GetOrderItemQuantityCountByCondition(string serviceId, int statusID)
        {
            try
            {
                Hashtable hashTable = new Hashtable();
                // The status number goes into the map as a string, while ServiceID is passed as
                // given. The DAO returns the count as an int.
                hashTable.Add("StatusID", Convert.ToString(statusID));
                hashTable.Add("ServiceID", serviceId);
                return dao.GetOrderItemQuantityCountByCondition(hashTable);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据OrderID查询OrderItem记录
        /// </summary>
        public OrderItem GetOrderItemByOrderID(string orderId)
        {
            try
            {
                // The DAO returns a single OrderItem for the order ID, not a list.
                return dao.GetOrderItemByOrderID(orderId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 查询全部订单详细
        /// </summary>
        public IList<OrderItem> GetOrderItemByServiceID(string serviceID)
        {
            try
            {
                Hashtable hash = new Hashtable();
                // These keys are lower-camel ("serviceID", "state", "isDel") and go to the general
                // parameter query. The enums are cast to int so the map holds numbers for the
                // active and not-deleted filters.
                hash.Add("serviceID", serviceID);
                hash.Add("state", (int)mellerexState.Active);
                hash.Add("isDel", (int)mellerexDel.NoDel);
                IList<OrderItem> result = dao.GetListByParameters(hash);
                return result;
            }
            catch
            {
                throw;
            }
        }

        public IList<OrderItem> GetOrderItemExtra(string orderId)
        {
            try
            {
                Hashtable hash = new Hashtable();
                // These keys are Pascal-case and go to a separate DAO statement. State and IsDel
                // use the same int casts as above.
                hash.Add("OrderID", orderId);
                hash.Add("ExtraID", "");
                hash.Add("State", (int)mellerexState.Active);
                hash.Add("IsDel", (int)mellerexDel.NoDel);
                IList<OrderItem> result = dao.GetOrderItemExtra(hash);
                return result;
            }
            catch
            {
                throw;
            }
        }
    }
}
