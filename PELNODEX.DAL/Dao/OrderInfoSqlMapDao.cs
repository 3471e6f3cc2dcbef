/*
 * Implements order data access as a lazily created singleton, each method running one named iBATIS
 * mapped statement through the BaseSqlMapDao helpers. Single-order detail and the paged list pass
 * rows to an OrderInfoHandler and return what it collected, while the other reads return the
 * helper's result directly. A group of aggregate queries returns money totals or counts. Most of
 * them convert the scalar result with Convert, which accepts more than one numeric type. Nothing
 * but the shared instance lasts between calls, and every catch rethrows unchanged.
 */
using System;
using System.Collections.Generic;

using PELNODEX.DAL;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using PELNODEX.DAL.Handler;

using IBatisNet.DataMapper;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// OrderInfoSqlMapDao 的摘要说明.
    /// </summary>	
    public class OrderInfoSqlMapDao : BaseSqlMapDao, IOrderInfoDao
    {
        private OrderInfoSqlMapDao() { }

        #region 单件实现

        private static IOrderInfoDao instance = null;
        private static object syncRoot = new object();

        public static IOrderInfoDao Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // Checked again under the lock so that callers who arrive at the same time
                        // on first use share one object.
                        if (instance == null)
                        {
                            instance = new OrderInfoSqlMapDao();
                        }
                    }
                }
                return instance;
            }
        }
        #endregion

        public int GetMaxCounts()
        {
            try
            {
                // Unboxed with a direct cast, so the statement has to return a non-null boxed
                // Int32.
                return (int)ExecuteQueryForObject("SelectOrderInfoByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }

        public IList<OrderInfo> GetList()
        {
            try
            {
                return ExecuteQueryForList<OrderInfo>("SelectOrderInfo", null);
            }
            catch
            {
                throw;
            }
        }

        public IList<OrderInfo> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<OrderInfo>("SelectOrderInfoByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }

        public OrderInfo GetDetail(string orderid)
        {
            try
            {
                // A new handler on each call means the list checked below holds only this query's
                // rows.
                OrderInfoHandler orderHandle = new OrderInfoHandler();
                ExecuteWithRowDelegate("SelectOrderInfo", orderid, orderHandle.GetFullList);
                // Takes the first order the handler collected, or null when it collected none; if
                // it collected three, for example, the last two are ignored.
                if (orderHandle.orderlist.Count > 0)
                {
                    return orderHandle.orderlist[0];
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

        public object Add(OrderInfo orderinfo)
        {
            try
            {
                return ExecuteInsert("InsertOrderInfo", orderinfo);
            }
            catch
            {
                throw;
            }
        }

        public int Update(OrderInfo orderinfo)
        {
            try
            {
                return ExecuteUpdate("UpdateOrderInfo", orderinfo);
            }
            catch
            {
                throw;
            }
        }

        public int Delete(string orderid)
        {
            try
            {
                return ExecuteDelete("DeleteOrderInfo", orderid);
            }
            catch
            {
                throw;
            }
        }

        public int Delete(OrderInfo orderinfo)
        {
            try
            {
                return ExecuteDelete("DeleteOrderInfo", orderinfo.OrderID);
            }
            catch
            {
                throw;
            }
        }

        public IList<OrderInfo> GetOrderListPage(object objParameters)
        {
            try
            {
                OrderInfoHandler orderHandle = new OrderInfoHandler();
                // Every row of GetOrderInfoPage is fed to GetFullList as it is read, and orderlist
                // is returned only after all rows have been handled.
                ExecuteWithRowDelegate("GetOrderInfoPage", objParameters, orderHandle.GetFullList);
                return orderHandle.orderlist;
            }
            catch
            {
                throw;
            }
        }


        public OrderInfo GetOrderInfoByOrderCode(string orderCode)
        {
            try
            {
                return ExecuteQueryForObject<OrderInfo>("SelectOrderInfoByOrderCode", orderCode);
            }
            catch
            {
                throw;
            }
        }


        public int GetOrderInfoCount(string orderCode)
        {
            try
            {
                // Unlike the Convert-based counts below, this direct cast throws unless the result
                // is a boxed Int32, for example on a boxed long.
                return (int)ExecuteQueryForObject("SelectOrderInfoCount", orderCode);
            }
            catch
            {
                throw;
            }
        }


        public int UpdateOrderInfoByOrderCode(OrderInfo orderinfo)
        {
            try
            {
                // Runs UpdateOrderInfoByOrderCode, a different statement from the one Update uses;
                // the int returned is the helper's result.
                return ExecuteUpdate("UpdateOrderInfoByOrderCode", orderinfo);
            }
            catch
            {
                throw;
            }
        }

        public decimal GetIncomeByUserId(object objParameters)
        {
            try
            {
                // Convert.ToDecimal accepts any IConvertible numeric result and turns null into 0;
                // a boxed double 12.5, for example, becomes 12.5m.
                return Convert.ToDecimal(ExecuteQueryForObject("SelectIncomeByParameters", objParameters));               
            }
            catch
            {
                throw;
            }
        }

        public decimal GetCostByUserId(object objParameters)
        {
            try
            {
                return Convert.ToDecimal(ExecuteQueryForObject("SelectCostByParameters", objParameters));               
            }
            catch
            {
                throw;
            }
        }

        public decimal GetNotPaymentByUserId(object objParameters)
        {
            try
            {
                return Convert.ToDecimal(ExecuteQueryForObject("SelectNotPaymentByParameters", objParameters));
            }
            catch
            {
                throw;
            }
        }

        public int GetCompletedByParameters(object objParameters)
        {
            try
            {
                // Convert.ToInt32 also accepts wider types and turns null into 0: a boxed long 7
                // becomes 7, but a value outside the Int32 range throws OverflowException.
                return Convert.ToInt32(ExecuteQueryForObject("SelectCompletedByParameters", objParameters));
            }
            catch
            {
                throw;
            }
        }

        public int GetOrderInfoCountByParameters(object objParameters)
        {
            try
            {
                return System.Convert.ToInt32(ExecuteQueryForObject("SelectOrderInfoCountByParameters", objParameters));
            }
            catch
            {
                throw;
            }
        }

        public int GetEndTimeByParameters(object objParameters)
        {
            try
            {
                // This method uses a direct unboxing cast instead, so only a non-null boxed Int32
                // result avoids an exception.
                return (int)ExecuteQueryForObject("SelectEndTimeByParameters",objParameters);                              
            }
            catch
            {
                throw;
            }
        }

        public IList<OrderInfo> GetOrderInfoByServiceIdAndStatusId(object objParameters)
        {
            try
            {
                // The parameter object is passed on unchanged, and SelectOrderInfoByCondition
                // decides which of its fields matter.
                return ExecuteQueryForList<OrderInfo>("SelectOrderInfoByCondition", objParameters);
            }
            catch
            {
                throw;
            }
        }


        public decimal GetForceOrderByParameters(object objParameters)
        {
            try
            {
                return Convert.ToDecimal(ExecuteQueryForObject("SelectForceByParameters", objParameters));
            }
            catch
            {
                throw;
            }
        }


        public decimal GetClosedPayment(object objParameters)
        {
            try
            {
                // Converted the same way as the other totals, so a null result gives 0.
                return Convert.ToDecimal(ExecuteQueryForObject("SelectClosedPayment", objParameters));
            }
            catch
            {
                throw;
            }
        }
    }
}
