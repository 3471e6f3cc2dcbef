/*
 * Order-item data access: a single lazily created instance hands each call to a named mapped
 * statement through the base class's Execute helpers. Each call passes an item id, an item entity
 * or a caller-built parameter object, and returns the result unchanged. The catch blocks only
 * rethrow, so a database or mapping error reaches the caller with its original stack trace.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// OrderItem数据源访问类
    /// </summary>
    public class OrderItemSqlMapDao : BaseSqlMapDao, IOrderItemDao
    {
        /// <summary>
        /// Private, so the only way to get an instance is the Instance property.
        /// </summary>
        private OrderItemSqlMapDao() { }

        private static IOrderItemDao instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// 单件实例
        /// </summary>
        public static IOrderItemDao Instance
        {
            get
            {
                // Double-checked locking. The outer test skips the lock once the instance exists.
                // The inner test stops two threads that both saw null from each creating one.
                if (instance == null)
                    lock (syncRoot)
                        if (instance == null)
                        {
                            instance = new OrderItemSqlMapDao();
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
                // The cast unboxes directly, so it succeeds only when the statement's result is a
                // boxed int. A null result or a long result throws InvalidCastException here.
                return (int)ExecuteQueryForObject("SelectOrderItemByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 查找所有OrderItem信息
        /// </summary>
        public IList<OrderItem> GetList()
        {
            try
            {
                return ExecuteQueryForList<OrderItem>("SelectOrderItem", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据参数objParameters查找记录
        /// </summary>
        public IList<OrderItem> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<OrderItem>("SelectOrderItemByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 显示一个OrderItem实体
        /// </summary>
        public OrderItem GetDetail(string orderitemid)
        {
            try
            {
                return ExecuteQueryForObject<OrderItem>("SelectOrderItem", orderitemid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 新增一个OrderItem实体
        /// </summary>
        public object Add(OrderItem orderitem)
        {
            try
            {
                // Returns whatever the mapper's Insert yields for this statement.
                return ExecuteInsert("InsertOrderItem", orderitem);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 更新一个OrderItem实体
        /// </summary>
        public int Update(OrderItem orderitem)
        {
            try
            {
                return ExecuteUpdate("UpdateOrderItem", orderitem);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个OrderItem实体
        /// </summary>
        public int Delete(string orderitemid)
        {
            try
            {
                return ExecuteDelete("DeleteOrderItem", orderitemid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个OrderItem实体
        /// </summary>
        public int Delete(OrderItem orderitem)
        {
            try
            {
                // Only OrderItemID is passed, so this overload deletes exactly as Delete(string)
                // does. A null orderitem throws NullReferenceException before any database call.
                return ExecuteDelete("DeleteOrderItem", orderitem.OrderItemID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 按条件统计订单明细的数量之和
        /// </summary>
        public int GetOrderItemQuantityCountByCondition(object objParamters)
        {
            try
            {
                // Unlike GetMaxCounts, Convert.ToInt32 accepts any numeric result type and turns a
                // null result into 0. For example, a sum returned as decimal 12 gives 12, and a
                // sum over no rows that comes back null gives 0.
                return Convert.ToInt32(ExecuteQueryForObject("SelectOrderItemQuantityCountByCondition", objParamters));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 订单的主服务明细
        /// </summary>
        public OrderItem GetOrderItemByOrderID(string orderId)
        {
            try
            {
                // Returns a single entity, unlike GetOrderItemExtra, which returns a list for a
                // parameter object.
                return ExecuteQueryForObject<OrderItem>("SelectOrderItemByOrderID", orderId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 订单的附加服务明细
        /// </summary>
        public IList<OrderItem> GetOrderItemExtra(object objParamters)
        {
            try
            {
                return ExecuteQueryForList<OrderItem>("SelectOrderItemExtra", objParamters);
            }
            catch
            {
                throw;
            }
        }
    }
}
