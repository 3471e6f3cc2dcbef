/*
 * Extends OrderInfoBLL with order codes, checkout, status changes from payment results, and
 * per-user money and order-count statistics. OrderService opens a transaction and creates the
 * order through Add, which also writes its status log and code. It then adds one item for the
 * service and one per known extra, saves the summed price as the total, and returns the order page
 * link. Payment-driven status changes update the status log before the order row. Each statistic
 * builds a Hashtable of filters, including the integer State and IsDel markers, for one DAO query.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;

using PELNODEX.Common.Enum;
using PELNODEX.Common;
using PELNODEX.Model;

namespace PELNODEX.BLL
{
    public partial class OrderInfoBLL
    {
        /// <summary>
        /// 根据订单号获取订单
        /// </summary>
        /// <param name="orderCode">订单号</param>
        /// <returns>OrderInfo</returns>
        public OrderInfo GetOrderInfoByOrderCode(string orderCode)
        {
            try
            {
                return dao.GetOrderInfoByOrderCode(orderCode);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 生成订单号
        /// 格式：年月日时分秒毫秒+4位随机数
        /// </summary>
        /// <returns>string</returns>
        private string GetOrderCode()
        {
            // The code is the current time to ten-thousandths of a second, which is 18 digits. It
            // is followed by random.Next(0, 9999) padded to four digits, so the suffix ranges from
            // 0000 to 9998; for example, Next returning 42 appends 0042.
            string orderCode = System.DateTime.Now.ToString("yyyyMMddHHmmssffff");
            Random random = new Random();
            orderCode += random.Next(0, 9999).ToString("0000");

            // If the code is already stored, the method calls itself for a fresh one and keeps
            // going until the count is zero. Add calls this while holding thisLock, so two Add
            // calls in this process cannot pick the same free code between this check and the
            // insert.
            int n = GetOrderInfoCount(orderCode);
            if (n > 0)
            {
                orderCode = GetOrderCode();
            }
            return orderCode;
        }

        /// <summary>
        /// 根据订单号判断订单是否存在
        /// </summary>
        /// <param name="orderCode">订单号</param>
        /// <returns>int</returns>
        public int GetOrderInfoCount(string orderCode)
        {
            try
            {
                return dao.GetOrderInfoCount(orderCode);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据支付接口返回的订单状态，修改订单状态
        /// </summary>
        public int UpdateOrderInfoByOrderCode(OrderInfo orderinfo)
        {
            try
            {
                // The status log change and the order row update share one SqlMap transaction,
                // which is rolled back on any exception before the exception is rethrown.
                SqlMap.BeginTransaction();
                // The order must already have a status log row, which Add creates. The log is
                // looked up by OrderID, so orderinfo must carry OrderID as well as whatever the
                // DAO update matches on. The new StatusID is folded into the existing log content
                // by GetNewLogContent.
                OrderStatusLog orderStatusLog = OrderStatusLogBLL.GetInstance().GetOrderStatusLogByOrderId(orderinfo.OrderID);
                orderStatusLog.LogContent = OrderStatusLogBLL.GetInstance().GetNewLogContent(orderStatusLog.LogContent, orderinfo.StatusID);
                OrderStatusLogBLL.GetInstance().Update(orderStatusLog);
                orderinfo.UpdateDate = System.DateTime.Now;
                int n = dao.UpdateOrderInfoByOrderCode(orderinfo);
                SqlMap.CommitTransaction();
                return n;
            }
            catch {SqlMap.RollBackTransaction();
                throw; }
        }

        #region 完成订单

        /// <summary>
        /// 完成订单
        /// </summary>
        /// <param name="order">OrderInfo</param>
        /// <returns>bool</returns>
        public bool CompleteOrder(OrderInfo order)
        {
            try
            {
                // Any exception rolls the transaction back and becomes a false return, so callers
                // get no error detail. True means Update returned without throwing, not that a row
                // changed.
                SqlMap.BeginTransaction();
                // Overwrites whatever status the caller set, and Update then records Complete in
                // the order's status log.
                order.StatusID = (int)OrderState.Complete;
                // Update adds the item quantity to the sales count when the status is Complete.
                Update(order);

                SqlMap.CommitTransaction();
                return true;
            }
            catch
            {
                SqlMap.RollBackTransaction();
                return false;
            }

        }

        #endregion

        #region 购物结算
        /// <summary>
        /// 购买某项服务
        /// </summary>
        /// <param name="serviceid">服务ID</param>
        /// <param name="userid">购买该服务的用户ID</param>
        /// <param name="extralist">额外服务</param>
        /// <returns>订单详情url</returns>
        public string OrderService(string serviceid, string userid, ArrayList extralist)
        { 
            // Every purchase line uses quantity 1. payment accumulates the item prices and becomes
            // the order total at the end.
            int quantity = 1;//默认购买数量为1
            decimal payment = 0;//总费用 
            try
            {
                // The transaction covers the order, its items and the final total.
                // HttpContext.Current must be available, because the cookies are read inside this
                // block.
                SqlMap.BeginTransaction();
                //检查购买的服务是否存在
                ServiceInfo service = ServiceInfoBLL.Instance.GetDetail(serviceid);
                if (service != null)
                {
                    //1.写入订单表
                    OrderInfo order = new OrderInfo();
                    order.BeginDate = System.DateTime.Now;
                    order.Buyer = userid;
                    order.CreateDate = System.DateTime.Now;
                    order.EndDate = System.DateTime.Now;
                    order.IsDel = (int)mellerexDel.not;
                    // The GUID order ID is fixed before Add so that the status log written by Add
                    // and every order item can reference it. Payment and Total start at 0, and
                    // only Total is filled in later.
                    order.OrderID = System.Guid.NewGuid().ToString();
                    order.Payment = 0;
                    order.Remark = "";
                    order.Seller = service.UserID;
                    order.State = (int)mellerexState.ok;
                    order.StatusID = (int)OrderState.Unfinished;
                    order.Total = 0;
                    order.UpdateDate = System.DateTime.Now;
                    order.Duration = service.Duration;
                    // A missing cookie stores an empty string, not null, in WMAS_UK or WMAS_CK.
                    HttpCookie userKeyCookie = HttpContext.Current.Request.Cookies["nwr_wmas_userkey"];
                    HttpCookie ciKeyCookie = HttpContext.Current.Request.Cookies["nwr_wmas_cikey"];
                    order.WMAS_UK = userKeyCookie == null ? "" : userKeyCookie.Value;
                    order.WMAS_CK = ciKeyCookie == null ? "" : ciKeyCookie.Value;

                    // ShipCharge is only set for shippable services; otherwise it keeps the
                    // model's default. It is never added to payment.
                    if (service.Shippable)
                    {
                        order.ShipCharge = service.NativeShipCharge;
                    }
                    // Add writes the Unfinished status log entry, assigns a fresh order code, and
                    // inserts the order with Total 0.
                    Instance.Add(order);

                    //2.写入订单项表
                    OrderItem orderitem = new OrderItem();
                    orderitem.BeginDate = System.DateTime.Now;
                    orderitem.CreateDate = System.DateTime.Now;
                    orderitem.EndDate = System.DateTime.Now;
                    orderitem.IsDel = (int)mellerexDel.not;
                    orderitem.OrderID = order.OrderID;
                    orderitem.OrderItemID = System.Guid.NewGuid().ToString();
                    orderitem.Quantity = quantity;               
                    orderitem.ServiceID = service.ServiceID;
                    orderitem.ExtraID = "";
                    orderitem.State = (int)mellerexState.ok;
                    orderitem.UpdateDate = System.DateTime.Now;                    
                    // The item takes the service price read at this moment, and payment starts
                    // from that price.
                    orderitem.Price = service.Price;
                    OrderItemBLL.Instance.Add(orderitem);
                    payment += service.Price;

                    //3.订单项表
                    if (extralist != null)
                    {
                        foreach (string ex in extralist)
                        {
                            // Each extra becomes its own item tied to the same order and service.
                            // ExtraID holds the extra's ID and the price is read from the extra
                            // itself.
                            OrderItem exorderitem = new OrderItem();
                            exorderitem.BeginDate = System.DateTime.Now;
                            exorderitem.CreateDate = System.DateTime.Now;
                            exorderitem.EndDate = System.DateTime.Now;
                            exorderitem.IsDel = (int)mellerexDel.not;
                            exorderitem.OrderID = order.OrderID;
                            exorderitem.OrderItemID = System.Guid.NewGuid().ToString();
                            exorderitem.Quantity = quantity;
                            exorderitem.ServiceID = service.ServiceID;
                            exorderitem.ExtraID = ex;
                            exorderitem.State = (int)mellerexState.ok;
                            exorderitem.UpdateDate = System.DateTime.Now;
                            ExtraService extra = ExtraServiceBLL.Instance.GetDetail(ex);
                            // An unknown extra ID is left out of the order and the total, with no
                            // error; the extras after it are still bought.
                            if (extra != null)
                            {
                                exorderitem.Price = extra.Price;
                            }
                            else { continue; }
                            OrderItemBLL.Instance.Add(exorderitem);
                            payment += extra.Price;
                        }
                    }

                    //4.修改订单费用
                    order.Total = payment;
                    // Saved through the DAO directly rather than through Update, so no status log
                    // entry is written and no sales count changes here. Example: a service price
                    // of 100 with extras priced 20 and 30 gives Total 150; an unknown third extra
                    // leaves it at 150.
                    dao.Update(order);

                    SqlMap.CommitTransaction();

                    // The returned link points at the order detail page, with the new GUID order
                    // ID as the query value.
                    return "/Pages/OrderInfo.aspx?OrderID=" + order.OrderID;
                }
                else
                {
                    // With no such service nothing has been written. The transaction is rolled
                    // back here before throwing, which is why the catch below checks
                    // IsSessionStarted before rolling back again.
                    SqlMap.RollBackTransaction();
                    throw new Exception("您购买的服务不存在！");
                }
            }
            catch
            {
                if (SqlMap.IsSessionStarted)
                    SqlMap.RollBackTransaction();
                throw;
            }
        }
        #endregion

        #region 订单统计

        /// <summary>
        /// 根据订单附加信息查询订单总收入
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>decimal</returns>
        public decimal GetIncomeByUserId(string userId)
        {
            try
            {
                Hashtable parameters = new Hashtable();
                parameters.Add("Seller", userId);
                // Status values go to the query as strings, while State and IsDel go as integers.
                // The seller's orders are matched against both the Complete and Closed status
                // values.
                parameters.Add("CompleteState", Convert.ToInt32(PELNODEX.Common.Enum.OrderState.Complete).ToString());
                parameters.Add("ClosedStatus", Convert.ToInt32(PELNODEX.Common.Enum.OrderState.Closed).ToString());
                parameters.Add("State", Convert.ToInt32(PELNODEX.Common.Enum.mellerexState.ok));
                parameters.Add("IsDel", Convert.ToInt32(PELNODEX.Common.Enum.mellerexDel.not));
                return dao.GetIncomeByUserId(parameters);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据订单附加信息查询订单总支出
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>decimal</returns>
        private decimal GetCostByUserId(string userId, bool? isLocalPayment)
        {
            try
            {
                // IsLocalPayment is passed as given: null from GetTotalCostByUserId, true from
                // GetLocalCostByUserId and false from GetOnlineCostByUserId. This lets one query
                // serve all three totals.
                Hashtable parameters = new Hashtable();
                parameters.Add("Buyer", userId);
                parameters.Add("PaymentState", Convert.ToInt32(PELNODEX.Common.Enum.OrderState.Paid).ToString());
                parameters.Add("ClosedStatus", Convert.ToInt32(PELNODEX.Common.Enum.OrderState.Closed).ToString());
                parameters.Add("State", Convert.ToInt32(PELNODEX.Common.Enum.mellerexState.ok));
                parameters.Add("IsDel", Convert.ToInt32(PELNODEX.Common.Enum.mellerexDel.not));
                parameters.Add("IsLocalPayment", isLocalPayment);
                return dao.GetCostByUserId(parameters);
            }
            catch
            {
                throw;
            }
        }

        public decimal GetForceClosedByUserId(string userId)
        {
            try
            {
                Hashtable parameters = new Hashtable();
                parameters.Add("Buyer", userId);
                // AdminForceClosed and OrderRefunded are passed as StartStatus and EndStatus. How
                // they bound the match is set by the mapped query.
                parameters.Add("StartStatus", Convert.ToInt32(PELNODEX.Common.Enum.OrderState.AdminForceClosed).ToString());
                parameters.Add("EndStatus", Convert.ToInt32(PELNODEX.Common.Enum.OrderState.OrderRefunded).ToString());
                parameters.Add("State", Convert.ToInt32(PELNODEX.Common.Enum.mellerexState.ok));
                parameters.Add("IsDel", Convert.ToInt32(PELNODEX.Common.Enum.mellerexDel.not));
                return dao.GetForceOrderByParameters(parameters);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public decimal GetClosedPayment(string userId)
        {
            try
            {
                Hashtable parameters = new Hashtable();
                parameters.Add("Buyer", userId);
                // Only the Closed status value is passed, together with the buyer and the usual
                // State and IsDel markers.
                parameters.Add("ClosedStatus", Convert.ToInt32(PELNODEX.Common.Enum.OrderState.Closed).ToString());
                parameters.Add("State", Convert.ToInt32(PELNODEX.Common.Enum.mellerexState.ok));
                parameters.Add("IsDel", Convert.ToInt32(PELNODEX.Common.Enum.mellerexDel.not));
                return dao.GetClosedPayment(parameters);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据订单附加信息查询订单消费总支出
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>decimal</returns>
        public decimal GetTotalCostByUserId(string userId)
        {
            try
            {
                return GetCostByUserId(userId, null);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据订单附加信息查询订单本地消费总支出
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>decimal</returns>
        public decimal GetLocalCostByUserId(string userId)
        {
            try
            {
                return GetCostByUserId(userId, true);
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// 根据订单附加信息查询订单网上支付总支出
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>decimal</returns>
        public decimal GetOnlineCostByUserId(string userId)
        {
            try
            {
                return GetCostByUserId(userId, false);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据订单附加信息查询未支付定金总支出
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>decimal</returns>
        public decimal GetNotPaymentByUserId(string userId)
        {
            try
            {
                Hashtable parameters = new Hashtable();
                parameters.Add("Buyer", userId);
                // The buyer's orders are matched against the Unfinished status, which is the
                // status OrderService gives new orders.
                parameters.Add("StatusID", Convert.ToInt32(PELNODEX.Common.Enum.OrderState.Unfinished).ToString());
                parameters.Add("State", Convert.ToInt32(PELNODEX.Common.Enum.mellerexState.ok));
                parameters.Add("IsDel", Convert.ToInt32(PELNODEX.Common.Enum.mellerexDel.not));
                return dao.GetNotPaymentByUserId(parameters);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 获取用户账户可提现总额
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>decimal</returns>
        public decimal GetBalanceByUserId(string userId)
        {
            try
            {
                // Balance = seller income - local-payment cost + force-closed total +
                // closed-payment total - total withdrawn; for example, 500 - 100 + 20 + 30 - 200 =
                // 250. Online-payment cost is not subtracted. The five queries run one after
                // another, outside any transaction.
                return GetIncomeByUserId(userId) - GetLocalCostByUserId(userId) + GetForceClosedByUserId(userId) + GetClosedPayment(userId) - WithDrawLogBLL.GetInstance().GetTotalAmountByUserId(userId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 获取已经完成的订单数量
        /// </summary>
        /// <param name="buyer">买家</param>
        /// <param name="seller">卖家</param>
        /// <returns>int</returns>
        private int GetClosedOrderCount(string buyer, string seller)
        {
            try
            {
                Hashtable parameters = new Hashtable();
                parameters.Add("Buyer", buyer);
                parameters.Add("Seller", seller);
                // Closed is passed under the CompleteState key, to the same DAO query that
                // GetCompleted uses, but without ClosedStatus. The public wrappers pass null for
                // the party they do not filter by.
                parameters.Add("CompleteState", Convert.ToInt32(PELNODEX.Common.Enum.OrderState.Closed).ToString());
                parameters.Add("State", Convert.ToInt32(PELNODEX.Common.Enum.mellerexState.ok));
                parameters.Add("IsDel", Convert.ToInt32(PELNODEX.Common.Enum.mellerexDel.not));

                return dao.GetCompletedByParameters(parameters);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据卖家获取完成订单数量
        /// </summary>
        /// <param name="seller">卖家ID</param>
        /// <returns>int</returns>
        public int GetClosedOrderCountBySeller(string seller)
        {
            try
            {
                // Null buyer, so the seller ID is the only party value in the table.
                return GetClosedOrderCount(null, seller);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据买家获取完成订单数量
        /// </summary> 
        /// <param name="buyer">买家ID</param>
        /// <returns>int</returns>
        public int GetClosedOrderCountByBuyer(string buyer)
        {
            try
            {
                return GetClosedOrderCount(buyer, null);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 获取订单成功数量
        /// </summary>
        /// <param name="buyer">买家</param>
        /// <param name="seller">卖家</param>
        /// <returns>int</returns>
        private int GetCompleted(string buyer, string seller)
        {
            try
            {
                Hashtable parameters = new Hashtable();
                parameters.Add("Buyer", buyer);
                parameters.Add("Seller", seller);
                // Passes both the Complete and Closed status values, whereas GetClosedOrderCount
                // sends only Closed to the same query.
                parameters.Add("CompleteState", Convert.ToInt32(PELNODEX.Common.Enum.OrderState.Complete).ToString());
                parameters.Add("ClosedStatus", Convert.ToInt32(PELNODEX.Common.Enum.OrderState.Closed).ToString());
                parameters.Add("State", Convert.ToInt32(PELNODEX.Common.Enum.mellerexState.ok));
                parameters.Add("IsDel", Convert.ToInt32(PELNODEX.Common.Enum.mellerexDel.not));

                return dao.GetCompletedByParameters(parameters);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据卖家获取订单成功数量
        /// </summary>
        /// <param name="seller">卖家ID</param>
        /// <returns>int</returns>
        public int GetSellerCompleteBySeller(string seller)
        {
            try
            {
                return GetCompleted(null, seller);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据买家获取订单成功数量
        /// </summary>
        /// <param name="buyer">买家ID</param>
        /// <returns>int</returns>
        public int GetBuyerCompleteByBuyer(string buyer)
        {
            try
            {
                return GetCompleted(buyer, null);
            }
            catch (Exception)
            {
                throw;
            }
        }        

        /// <summary>
        /// 获取订单数量
        /// </summary>
        /// <param name="buyer">买家</param>
        /// <param name="seller">卖家</param>
        /// <param name="statusID">订单状态ID</param>
        /// <returns>int</returns>
        private int GetOrderInfoCountByCondition(string buyer, string seller, string statusID)
        {
            // Has no try block, so exceptions reach the public wrappers, which rethrow them.
            // statusID is the status enum's integer value converted to a string.
            Hashtable parameters = new Hashtable();
            parameters.Add("Buyer", buyer);
            parameters.Add("Seller", seller);
            parameters.Add("StatusID", statusID);
            parameters.Add("State", Convert.ToInt32(PELNODEX.Common.Enum.mellerexState.ok));
            parameters.Add("IsDel", Convert.ToInt32(PELNODEX.Common.Enum.mellerexDel.not));
            return dao.GetOrderInfoCountByParameters(parameters);
        }

        #region 卖家

        /// <summary>
        /// 根据卖家ID获取强制取消订单
        /// </summary>
        /// <param name="seller">卖家ID</param>
        /// <returns>int</returns>
        public int GetForceClosedOrderInfoCountBySeller(string seller)
        {
            try
            {
                // Counts the seller's orders in the OrderRefunded status only, not in
                // AdminForceClosed.
                return GetOrderInfoCountByCondition(null, seller, Convert.ToInt32(PELNODEX.Common.Enum.OrderState.OrderRefunded).ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据卖家获取未完成订单数量
        /// </summary>
        /// <param name="seller">卖家ID</param>
        /// <returns>int</returns>
        public int GetDefaultOrderInfoCountBySeller(string seller)
        {
            try
            {
                return GetOrderInfoCountByCondition(null, seller, Convert.ToInt32(PELNODEX.Common.Enum.OrderState.Unfinished).ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据买家获取未完成订单数量
        /// </summary>
        /// <param name="buyer">买家ID</param>
        /// <returns>int</returns>
        public int GetDefaultOrderInfoCountByBuyer(string buyer)
        {
            try
            {
                return GetOrderInfoCountByCondition(buyer, null, Convert.ToInt32(PELNODEX.Common.Enum.OrderState.Unfinished).ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据卖家获取待处理订单数量
        /// </summary>
        /// <param name="seller">卖家ID</param>
        /// <returns>int</returns>
        public int GetPaymentOrderInfoCountBySeller(string seller)
        {
            try
            {
                return GetOrderInfoCountByCondition(null, seller, Convert.ToInt32(PELNODEX.Common.Enum.OrderState.Paid).ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据买家获取待处理订单数量
        /// </summary>
        /// <param name="buyer">买家ID</param>
        /// <returns>int</returns>
        public int GetPaymentOrderInfoCountByBuyer(string buyer)
        {
            try
            {
                return GetOrderInfoCountByCondition(buyer, null, Convert.ToInt32(PELNODEX.Common.Enum.OrderState.Paid).ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据卖家获取已交付工作订单数量
        /// </summary>
        /// <param name="seller">卖家ID</param>
        /// <returns>int</returns>
        public int GetShippedOrderInfoCountBySeller(string seller)
        {
            try
            {
                return GetOrderInfoCountByCondition(null, seller, Convert.ToInt32(PELNODEX.Common.Enum.OrderState.DeliveryNoConfirmed).ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据买家获取已交付工作订单数量
        /// </summary>
        /// <param name="buyer">买家ID</param>
        /// <returns>int</returns>
        public int GetShippedOrderInfoCountByBuyer(string buyer)
        {
            try
            {
                return GetOrderInfoCountByCondition(buyer, null, Convert.ToInt32(PELNODEX.Common.Enum.OrderState.DeliveryNoConfirmed).ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据服务ID获取该订单交稿工作日
        /// </summary>
        /// <param name="serviceID">服务ID</param>
        /// <param name="orderCode">订单号</param>
        private int GetEndTimeDaysByOrderCode(string serviceID, string orderCode)
        {
            try
            {
                // The DAO returns a day count for the service, the order code and the Paid status.
                // The order's own Duration, copied from the service when OrderService created it,
                // is added on top; for example, 2 from the query and Duration 5 give 7.
                Hashtable parameters = new Hashtable();
                parameters.Add("ServiceID", serviceID);
                parameters.Add("OrderCode", orderCode);
                parameters.Add("StatusID", Convert.ToInt32(PELNODEX.Common.Enum.OrderState.Paid));
                int days = dao.GetEndTimeByParameters(parameters);
                OrderInfo model = Instance.GetOrderInfoByOrderCode(orderCode);
                // The order lookup comes after the query, so an unknown code still runs the day
                // query before this throws.
                if (model == null)
                    throw new Exception("订单不存在！");
                days += model.Duration;
                return days;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 根据服务ID获取该订单交稿时间
        /// </summary>
        /// <param name="serviceID">服务ID</param>
        /// <param name="orderCode">订单号</param>
        /// <returns>DateTime</returns>
        public DateTime GetEndTimeByOrderCode(string serviceID, string orderCode)
        {
            try
            {
                int days = GetEndTimeDaysByOrderCode(serviceID, orderCode);
                // The deadline counts from the current time, not from the order's creation or
                // payment date; for example, 7 days means now plus 7 days.
                return DateTime.Now.AddDays(days);
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// 根据订单号获取该订单交稿时间
        /// </summary>
        /// <param name="orderCode">订单号</param>
        /// <returns>DateTime</returns>
        public DateTime GetEndTimeByOrderCode(string orderCode)
        {
            try
            {
                OrderInfo orderModel = GetOrderInfoByOrderCode(orderCode);
                if (orderModel != null)
                {
                    // Only one item is fetched for the order ID, and its ServiceID is used. The
                    // order is looked up again inside GetEndTimeDaysByOrderCode.
                    OrderItem orderItemModel = OrderItemBLL.Instance.GetOrderItemByOrderID(orderModel.OrderID);
                    if (orderItemModel != null)
                    {
                        int days = GetEndTimeDaysByOrderCode(orderItemModel.ServiceID, orderCode);
                        return DateTime.Now.AddDays(days);
                    }
                    else
                        throw new Exception("订单项不存在");
                }
                else
                    throw new Exception("订单不存在");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据服务ID和订单状态ID查询订单
        /// </summary>
        /// <param name="serviceId">服务ID</param>
        /// <param name="statusId">订单状态ID</param>
        /// <returns>IList<OrderInfo></returns>
        public IList<OrderInfo> GetOrderInfoByServiceIdAndStatusId(string serviceId, int statusId)
        {
            try
            {
                // StatusID goes to the query as an int here, unlike the string status values used
                // by the counting queries.
                Hashtable parameters = new Hashtable();
                parameters.Add("ServiceID", serviceId);
                parameters.Add("StatusID", statusId);
                return dao.GetOrderInfoByServiceIdAndStatusId(parameters);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #endregion


    }
}
