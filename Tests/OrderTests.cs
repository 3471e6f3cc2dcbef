/*
 * Exercises order placement and the order life cycle through a hosted site. NewOffer builds a
 * seller's service with price 10 and duration 4, extras of 20 and 30, and a buyer; Order places an
 * order and reads it back. The tests then follow totals, order items, the status log, sales counts
 * and delivery dates. They also cover a failing order inside and across requests, and the closing
 * of orders when a service is withdrawn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using PELNODEX.BLL;
using PELNODEX.Common.Enum;
using PELNODEX.Model;
using Xunit;
using static PELNODEX.Tests.ServiceFixture;

namespace PELNODEX.Tests
{
    public class OrderTests
    {
        /// <summary>
        /// A seller's service (price 10, duration 4) with two extras (20 and 30), and a buyer.
        /// </summary>
        private static ServiceInfo NewOffer(string tag, out string buyer, out ArrayList extras)
        {
            ServiceInfo service = AddService(NewSeller(tag), NewCategory(tag), "offer" + tag);
            // The duration is saved before any order is placed; the order later shows the same 4.
            service.Duration = 4;
            ServiceInfoBLL.Instance.UpdateServiceInfo(service);
            extras = new ArrayList();
            foreach (int price in new[] { 20, 30 })
            {
                ExtraService extra = new ExtraService();
                extra.ServiceID = service.ServiceID;
                extra.Title = "extra" + price;
                extra.Price = price;
                ExtraServiceBLL.Instance.AddExtraService(extra);
                // AddExtraService fills ExtraID on the passed entity, and the ids collected here
                // are what OrderService takes as extras.
                extras.Add(extra.ExtraID);
            }
            buyer = NewSeller("b" + tag);
            return service;
        }

        private static OrderInfo Order(string serviceId, string buyer, ArrayList extras)
        {
            // OrderService returns the order page address rather than the order, so the id is cut
            // from after the first '='.
            string address = OrderInfoBLL.Instance.OrderService(serviceId, buyer, extras);
            Assert.StartsWith("/Pages/OrderInfo.aspx?OrderID=", address);
            return OrderInfoBLL.Instance.GetDetail(address.Substring(address.IndexOf('=') + 1));
        }

        [Fact]
        public void PlacingAnOrderWritesTheOrderItsItemsTotalCodeAndFirstStatus()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string buyer;
                ArrayList extras;
                ServiceInfo service = NewOffer(tag, out buyer, out extras);
                // The nwr_wmas_userkey cookie on the current request ends up in WMAS_UK; with no
                // matching cookie, WMAS_CK is stored as an empty string.
                HttpContext.Current.Request.Cookies.Add(new HttpCookie("nwr_wmas_userkey", "uk" + tag));
                OrderInfo order = Order(service.ServiceID, buyer, extras);

                // 60 is the service price of 10 plus the extras of 20 and 30.
                Assert.Equal(60m, order.Total);
                Assert.Equal((int)OrderState.Unfinished, order.StatusID);
                Assert.Equal("uk" + tag, order.WMAS_UK);
                Assert.Equal("", order.WMAS_CK);
                Assert.Equal("sellerb" + tag, order.BuyerName);
                Assert.Equal("seller" + tag, order.SellerName);
                Assert.Equal(4, order.Duration);
                // The order code is 22 digits and matches only this order, so looking it up finds
                // it and counting it gives 1.
                Assert.Matches(@"^\d{22}$", order.OrderCode);
                Assert.Equal(order.OrderID, OrderInfoBLL.Instance.GetOrderInfoByOrderCode(order.OrderCode).OrderID);
                Assert.Equal(1, OrderInfoBLL.Instance.GetOrderInfoCount(order.OrderCode));
                Assert.Equal(new[] { (int)OrderState.Unfinished },
                    OrderStatusLogBLL.GetInstance().GetListReadOrderStatus(order.OrderID).Select(l => l.StatusId));
                Assert.Contains(OrderInfoBLL.Instance.GetList(), o => o.OrderID == order.OrderID);

                NetPager pager = new NetPager();
                pager.TableName = "OrderInfo";
                pager.PrimaryKey = "OrderID";
                pager.Where = "Buyer='" + buyer + "'";
                pager.Order = "CreateDate desc";
                // GetOrderListPage fills TotalCount on the pager and returns rows joined with the
                // seller name.
                pager.SortType = 3;
                pager.PageSize = 5;
                pager.PageIndex = 1;
                Assert.Equal("seller" + tag, Assert.Single(OrderInfoBLL.Instance.GetOrderListPage(pager)).SellerName);
                Assert.Equal(1, pager.TotalCount);

                // Ordering an unknown service throws and leaves no order behind for that buyer id.
                Assert.ThrowsAny<Exception>(() => OrderInfoBLL.Instance.OrderService("none" + tag, "b" + tag, null));
                Assert.DoesNotContain(OrderInfoBLL.Instance.GetList(), o => o.Buyer == "b" + tag);
            });
        }

        [Fact]
        public void MovingAnOrderLogsEachStatusAndCountsTheSaleOnce()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string buyer;
                ArrayList extras;
                ServiceInfo service = NewOffer(tag, out buyer, out extras);
                OrderInfo order = Order(service.ServiceID, buyer, null);
                // One second of slack here, and five more in the range check, keep the log times
                // inside the window despite clock granularity.
                DateTime before = DateTime.Now.AddSeconds(-1);

                // Update and UpdateOrderInfoByOrderCode each append the new status to the log.
                // SalesCount stays 0 until CompleteOrder sets Complete and raises it to 1.
                order.StatusID = (int)OrderState.Paid;
                Assert.Equal(1, OrderInfoBLL.Instance.Update(order));
                order.StatusID = (int)OrderState.DeliveryNoConfirmed;
                Assert.Equal(1, OrderInfoBLL.Instance.UpdateOrderInfoByOrderCode(order));
                Assert.Equal(0, ServiceInfoBLL.Instance.GetDetail(service.ServiceID).SalesCount);
                Assert.True(OrderInfoBLL.Instance.CompleteOrder(order));
                Assert.Equal(1, ServiceInfoBLL.Instance.GetDetail(service.ServiceID).SalesCount);
                Assert.Equal((int)OrderState.Complete, OrderInfoBLL.Instance.GetDetail(order.OrderID).StatusID);

                List<ReadOrderStatusLog> log = OrderStatusLogBLL.GetInstance().GetListReadOrderStatus(order.OrderID);
                // Logged codes: 10 Unfinished on placing, 11 Paid, 12 DeliveryNoConfirmed and 15
                // Complete.
                Assert.Equal(new[] { 10, 11, 12, 15 }, log.Select(l => l.StatusId));
                Assert.All(log, l => Assert.InRange(l.CreateTime, before.AddSeconds(-5), DateTime.Now));
                Assert.Equal(order.OrderID, OrderStatusLogBLL.GetInstance().GetOrderStatusLogByOrderId(order.OrderID).OrderId);
                // Saving the completed order again still updates one row, but the sale is not
                // counted a second time.
                Assert.Equal(1, OrderInfoBLL.Instance.Update(order));
                Assert.Equal(1, ServiceInfoBLL.Instance.GetDetail(service.ServiceID).SalesCount);

                OrderLog message = new OrderLog();
                message.OrderID = order.OrderID;
                message.Sender = buyer;
                message.LogContent = "thanks";
                OrderLogBLL.GetInstance().Add(message);
                Assert.Equal("thanks", Assert.Single(OrderLogBLL.GetInstance().GetListByOrderId(order.OrderID)).LogContent);
            });
        }

        [Fact]
        public void AnOrderHasOneMainItemAndAnItemPerExtra()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string buyer;
                ArrayList extras;
                ServiceInfo service = NewOffer(tag, out buyer, out extras);
                // An unknown extra id placed first is skipped: the total stays 60, and only the
                // two real extras become items.
                extras.Insert(0, "none" + tag);
                OrderInfo order = Order(service.ServiceID, buyer, extras);
                Assert.Equal(60m, order.Total);
                // The main item carries the service price of 10 and an empty ExtraID. Each extra
                // is an item of its own, three items in all for the service.
                OrderItem main = OrderItemBLL.Instance.GetOrderItemByOrderID(order.OrderID);
                Assert.Equal(10m, main.Price);
                Assert.Equal("", main.ExtraID);
                Assert.Equal(new[] { 20m, 30m }, OrderItemBLL.Instance.GetOrderItemExtra(order.OrderID).Select(i => i.Price).OrderBy(p => p));
                Assert.Equal(3, OrderItemBLL.Instance.GetOrderItemByServiceID(service.ServiceID).Count);
                // The quantity count by service and status follows the order's status: 0 while the
                // order is unfinished, and 3 once it is Paid, when every item reports Paid.
                Assert.Equal(0, OrderItemBLL.Instance.GetOrderItemQuantityCountByCondition(service.ServiceID, (int)OrderState.Paid));
                order.StatusID = (int)OrderState.Paid;
                OrderInfoBLL.Instance.Update(order);
                Assert.Equal(3, OrderItemBLL.Instance.GetOrderItemQuantityCountByCondition(service.ServiceID, (int)OrderState.Paid));
                Assert.All(OrderItemBLL.Instance.GetOrderItemByServiceID(service.ServiceID), i => Assert.Equal((int)OrderState.Paid, i.OrderStatus));
            });
        }

        /// <summary>
        /// Carries the service id from the first HostedSite.Run to the second, since the two
        /// lambdas run as separate requests.
        /// </summary>
        private static string offerOfFailedOrder;

        [Fact]
        public void AnOrderThatFailedInOneRequestLeavesNoTransactionToTheNext()
        {
            HostedSite.Run(() =>
            {
                string buyer;
                ArrayList extras;
                offerOfFailedOrder = NewOffer(TestMail.NewTag(), out buyer, out extras).ServiceID;
                // A 300-character buyer id makes OrderService throw. Ordering again in the same
                // request, and then in a new one, must still succeed with total 10, so the failed
                // attempt must leave no open transaction behind.
                Assert.ThrowsAny<Exception>(() => OrderInfoBLL.Instance.OrderService(offerOfFailedOrder, new string('b', 300), null));
                Assert.Equal(10m, Order(offerOfFailedOrder, "b" + TestMail.NewTag(), null).Total);
            });
            HostedSite.Run(() =>
            {
                Assert.Equal(10m, Order(offerOfFailedOrder, "b" + TestMail.NewTag(), null).Total);
            });
        }

        [Fact]
        public void TheDeliveryDateAddsTheWorkQueuedBeforeTheOrder()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string buyer;
                ArrayList extras;
                ServiceInfo service = NewOffer(tag, out buyer, out extras);
                OrderInfo first = Order(service.ServiceID, buyer, null);
                OrderInfo second = Order(service.ServiceID, buyer, null);
                // With the first order unpaid, the second order's end time is 4 days, the service
                // duration, from now.
                Assert.InRange(OrderInfoBLL.Instance.GetEndTimeByOrderCode(second.OrderCode), DateTime.Now.AddDays(4).AddMinutes(-1), DateTime.Now.AddDays(4));
                first.StatusID = (int)OrderState.Paid;
                OrderInfoBLL.Instance.Update(first);
                Assert.Equal(first.OrderID, Assert.Single(OrderInfoBLL.Instance.GetOrderInfoByServiceIdAndStatusId(service.ServiceID, (int)OrderState.Paid)).OrderID);
                // Once the first order is Paid, the overload taking the service id adds its queued
                // 4 days, giving 4 + 4 = 8 days for the second order, while the first keeps 4. An
                // unknown code throws.
                Assert.InRange(OrderInfoBLL.Instance.GetEndTimeByOrderCode(service.ServiceID, second.OrderCode), DateTime.Now.AddDays(8).AddMinutes(-1), DateTime.Now.AddDays(8));
                Assert.InRange(OrderInfoBLL.Instance.GetEndTimeByOrderCode(first.OrderCode), DateTime.Now.AddDays(4).AddMinutes(-1), DateTime.Now.AddDays(4));
                Assert.ThrowsAny<Exception>(() => OrderInfoBLL.Instance.GetEndTimeByOrderCode("none" + tag));
            });
        }

        [Fact]
        public void WithdrawingAServiceClosesItsUnpaidOrdersUnlessPaidOnesWait()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string buyer;
                ArrayList extras;
                ServiceInfo service = NewOffer(tag, out buyer, out extras);
                OrderInfo unpaid = Order(service.ServiceID, buyer, null);
                OrderInfo paid = Order(service.ServiceID, buyer, null);
                paid.StatusID = (int)OrderState.Paid;
                OrderInfoBLL.Instance.Update(paid);
                // With one Paid order waiting, DeleteService returns a refusal text naming one
                // queued order and leaves IsDel at 0.
                Assert.Equal("有1个订单在队列中，不可删除", ServiceInfoBLL.Instance.DeleteService(ServiceInfoBLL.Instance.GetDetail(service.ServiceID)));
                Assert.Equal(0, ServiceInfoBLL.Instance.GetDetail(service.ServiceID).IsDel);

                paid.StatusID = (int)OrderState.Complete;
                OrderInfoBLL.Instance.Update(paid);
                // After the paid order completes, DeleteService returns "100" and marks the
                // service deleted. It force-closes the unpaid order, leaves the Complete one
                // alone, and gives the buyer one unread SystemBT bulletin pointing at the closed
                // order.
                Assert.Equal("100", ServiceInfoBLL.Instance.DeleteService(ServiceInfoBLL.Instance.GetDetail(service.ServiceID)));
                Assert.Equal(1, ServiceInfoBLL.Instance.GetDetail(service.ServiceID).IsDel);
                Assert.Equal((int)OrderState.ForceClosed, OrderInfoBLL.Instance.GetDetail(unpaid.OrderID).StatusID);
                Assert.Equal((int)OrderState.Complete, OrderInfoBLL.Instance.GetDetail(paid.OrderID).StatusID);
                Bulletin notice = Assert.Single(BulletinBLL.Instance.GetList(), b => b.UserID == buyer);
                Assert.Equal(unpaid.OrderID, notice.RedirectID);
                Assert.Equal((int)bulletinStatus.SystemBT, notice.StatusID);
                Assert.False(notice.IsRead);
            });
        }
    }
}
