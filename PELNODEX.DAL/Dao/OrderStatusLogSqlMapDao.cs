/*
 * Maps OrderStatusLog records to named iBATIS statements through the helpers inherited from
 * BaseSqlMapDao, and GetInstance hands out one shared instance built up front. Each method passes
 * its argument unchanged as the statement parameter and returns the mapper's result. The catch
 * blocks only rethrow, so mapper exceptions reach the caller with their stack intact. Both Delete
 * overloads run the same statement keyed by the log id. GetDetail reuses the statement GetList
 * runs, passing the id as its parameter.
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
    /// OrderStatusLog数据源访问类
    /// </summary>
    public class OrderStatusLogSqlMapDao : BaseSqlMapDao, IOrderStatusLogDao
    {
        /// <summary>
        /// The static initializer builds this when the class is first used, so every caller of
        /// GetInstance shares this one object; the private constructor below stops any other
        /// instance from being made.
        /// </summary>
        private static OrderStatusLogSqlMapDao instance = new OrderStatusLogSqlMapDao();

        private OrderStatusLogSqlMapDao() { }

        /// <summary>
        /// 单件实例
        /// </summary>
        public static IOrderStatusLogDao GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// 取得最大记录数
        /// </summary>
        public int GetMaxCounts()
        {
            try
            {
                // The cast unboxes, so the statement must yield a boxed int; a null result throws
                // NullReferenceException and any other numeric type throws InvalidCastException.
                return (int)ExecuteQueryForObject("SelectOrderStatusLogByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 查找所有OrderStatusLog信息
        /// </summary>
        public IList<OrderStatusLog> GetList()
        {
            try
            {
                return ExecuteQueryForList<OrderStatusLog>("SelectOrderStatusLog", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据参数objParameters查找记录
        /// </summary>
        public IList<OrderStatusLog> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<OrderStatusLog>("SelectOrderStatusLogByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 显示一个OrderStatusLog实体
        /// </summary>
        public OrderStatusLog GetDetail(string logid)
        {
            try
            {
                // This is the same statement as GetList, here given the id and read back as a
                // single object rather than a list.
                return ExecuteQueryForObject<OrderStatusLog>("SelectOrderStatusLog", logid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 新增一个OrderStatusLog实体
        /// </summary>
        public object Add(OrderStatusLog orderstatuslog)
        {
            try
            {
                return ExecuteInsert("InsertOrderStatusLog", orderstatuslog);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 更新一个OrderStatusLog实体
        /// </summary>
        public int Update(OrderStatusLog orderstatuslog)
        {
            try
            {
                return ExecuteUpdate("UpdateOrderStatusLog", orderstatuslog);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个OrderStatusLog实体
        /// </summary>
        public int Delete(string logid)
        {
            try
            {
                return ExecuteDelete("DeleteOrderStatusLog", logid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个OrderStatusLog实体
        /// </summary>
        public int Delete(OrderStatusLog orderstatuslog)
        {
            try
            {
                // Only LogId is read from the entity, so a null orderstatuslog throws
                // NullReferenceException before the mapper is called.
                return ExecuteDelete("DeleteOrderStatusLog", orderstatuslog.LogId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 订单的交易状态记录
        /// </summary>
        public OrderStatusLog GetOrderStatusLogByOrderId(string orderId)
        {
            try
            {
                // Looks the log up by order id rather than log id and returns one object, not a
                // list.
                return ExecuteQueryForObject<OrderStatusLog>("SelectOrderStatusLogByOrderId", orderId);
            }
            catch
            {
                throw;
            }
        }
    }
}
