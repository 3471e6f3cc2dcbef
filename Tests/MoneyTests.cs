/*
 * Checks the money figures derived from orders and withdrawals, and the payment history store.
 * Orders are placed through OrderService and then rewritten with a chosen status, total and
 * payment kind, so each sum below can be traced to the rows that feed it.
 */
using System.Linq;
using PELNODEX.BLL;
using PELNODEX.Common.Enum;
using PELNODEX.Model;
using Xunit;
using static PELNODEX.Tests.ServiceFixture;

namespace PELNODEX.Tests
{
    public class MoneyTests
    {
        /// <summary>
        /// Orders of one buyer from one seller, each moved to its status with its total and
        /// payment kind; the seller's id in seller, the buyer's returned.
        /// </summary>
        private static string Orders(string tag, out string seller, params object[][] orders)
        {
            // Each figures array holds an OrderState, an int total and a bool for local payment,
            // cast in that order; any other element type throws InvalidCastException.
            seller = NewSeller(tag);
            string buyer = NewSeller("b" + tag);
            ServiceInfo service = AddService(seller, NewCategory(tag), "sold" + tag);
            foreach (object[] figures in orders)
            {
                // OrderService returns a page address whose part after '=' is the new order id.
                string address = OrderInfoBLL.Instance.OrderService(service.ServiceID, buyer, null);
                OrderInfo order = OrderInfoBLL.Instance.GetDetail(address.Split('=')[1]);
                order.StatusID = (int)(OrderState)figures[0];
                order.Total = (decimal)(int)figures[1];
                order.IsLocalPayment = (bool)figures[2];
                OrderInfoBLL.Instance.Update(order);
            }
            return buyer;
        }

        [Fact]
        public void SumsCountOrdersByTheirStatusAndPaymentKindAndMakeTheBalance()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string seller;
                // Worked sums: the seller's income of 140 is the Complete 100 plus the Closed 40.
                // The buyer's local cost of 125 is the local Complete 100 and Paid 25, and the
                // online cost of 40 is the non-local Closed order, for a total of 165. The 7 is
                // the Unfinished order, and the 5 is the ForceClosed 3 plus the OrderRefunded 2.
                // The balance adds -125, 5 and 40.
                string buyer = Orders(tag, out seller,
                    new object[] { OrderState.Complete, 100, true },
                    new object[] { OrderState.Closed, 40, false },
                    new object[] { OrderState.Paid, 25, true },
                    new object[] { OrderState.Unfinished, 7, true },
                    new object[] { OrderState.ForceClosed, 3, false },
                    new object[] { OrderState.OrderRefunded, 2, false });
                OrderInfoBLL orders = OrderInfoBLL.Instance;
                Assert.Equal(140m, orders.GetIncomeByUserId(seller));
                Assert.Equal(0m, orders.GetIncomeByUserId(buyer));
                Assert.Equal(125m, orders.GetLocalCostByUserId(buyer));
                Assert.Equal(40m, orders.GetOnlineCostByUserId(buyer));
                Assert.Equal(165m, orders.GetTotalCostByUserId(buyer));
                Assert.Equal(7m, orders.GetNotPaymentByUserId(buyer));
                Assert.Equal(5m, orders.GetForceClosedByUserId(buyer));
                Assert.Equal(40m, orders.GetClosedPayment(buyer));
                Assert.Equal(-125m + 5m + 40m, orders.GetBalanceByUserId(buyer));

                // A withdrawal of 30 takes the seller's balance from the income of 140 down to
                // 110.
                WithDrawLog withdrawal = new WithDrawLog();
                withdrawal.UserID = seller;
                withdrawal.Amount = 30;
                WithDrawLogBLL.GetInstance().Add(withdrawal);
                Assert.Equal(110m, orders.GetBalanceByUserId(seller));
            });
        }

        [Fact]
        public void OrderCountsFollowTheBuyerOrTheSellerAndTheStatus()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string seller;
                // Seven orders, each with total 1 and local payment, one per status with Paid
                // twice, so every count below can be matched to its states.
                string buyer = Orders(tag, out seller,
                    new object[] { OrderState.Unfinished, 1, true },
                    new object[] { OrderState.Paid, 1, true },
                    new object[] { OrderState.Paid, 1, true },
                    new object[] { OrderState.DeliveryNoConfirmed, 1, true },
                    new object[] { OrderState.Complete, 1, true },
                    new object[] { OrderState.Closed, 1, true },
                    new object[] { OrderState.OrderRefunded, 1, true });
                OrderInfoBLL orders = OrderInfoBLL.Instance;
                // Both complete counts are 2 while only one order is Complete. The seller's
                // force-closed count is 1 although no order is ForceClosed. These counts therefore
                // take in other listed states too.
                Assert.Equal(new[] { 1, 2, 1, 1, 2 }, new[] {
                    orders.GetDefaultOrderInfoCountByBuyer(buyer), orders.GetPaymentOrderInfoCountByBuyer(buyer),
                    orders.GetShippedOrderInfoCountByBuyer(buyer), orders.GetClosedOrderCountByBuyer(buyer),
                    orders.GetBuyerCompleteByBuyer(buyer) });
                Assert.Equal(new[] { 1, 2, 1, 1, 2, 1 }, new[] {
                    orders.GetDefaultOrderInfoCountBySeller(seller), orders.GetPaymentOrderInfoCountBySeller(seller),
                    orders.GetShippedOrderInfoCountBySeller(seller), orders.GetClosedOrderCountBySeller(seller),
                    orders.GetSellerCompleteBySeller(seller), orders.GetForceClosedOrderInfoCountBySeller(seller) });
                // The counts are keyed by side: the buyer has no orders as a seller, and the
                // seller none as a buyer.
                Assert.Equal(0, orders.GetDefaultOrderInfoCountBySeller(buyer));
                Assert.Equal(0, orders.GetPaymentOrderInfoCountByBuyer(seller));
            });
        }

        [Fact]
        public void WithdrawalsInTheirStatusRangeMakeTheUsersTotal()
        {
            // A fresh tagged user has no withdrawals, so the total starts at 0.
            string user = "user" + TestMail.NewTag();
            WithDrawLogBLL bll = WithDrawLogBLL.GetInstance();
            Assert.Equal(0m, bll.GetTotalAmountByUserId(user));
            foreach (int amount in new[] { 30, 50 })
            {
                WithDrawLog withdrawal = new WithDrawLog();
                withdrawal.UserID = user;
                withdrawal.Amount = amount;
                withdrawal.Account = "6222";
                bll.Add(withdrawal);
            }
            Assert.Equal(80m, bll.GetTotalAmountByUserId(user));
            WithDrawLog paid = bll.GetWithDrawListByUserId(user).Single(w => w.Amount == 50);
            // LastStatus keeps the status being left before the new one is saved.
            paid.LastStatus = paid.WithDrawStatus;
            paid.WithDrawStatus = (int)mellerexWithDrawStatus.payment_completed;
            Assert.Equal(1, bll.Update(paid));
            Assert.Equal(80m, bll.GetTotalAmountByUserId(user));
            // Setting the status to payment_completed keeps the 50 in the total, but one step past
            // it drops the 50 out, so the total goes from 80 to 30.
            paid.WithDrawStatus = (int)mellerexWithDrawStatus.payment_completed + 1;
            bll.Update(paid);
            Assert.Equal(30m, bll.GetTotalAmountByUserId(user));
            Assert.Equal("6222", bll.GetDetail(paid.WithdrawLogID).Account);
            Assert.Equal(1, bll.Delete(paid.WithdrawLogID));
            Assert.Single(bll.GetWithDrawListByUserId(user));
        }

        [Fact]
        public void PaymentHistoryIsStoredAndRead()
        {
            PaymentHistoryBLL bll = PaymentHistoryBLL.GetInstance();
            string trade = "trade" + TestMail.NewTag();
            int count = bll.GetMaxCounts();
            PaymentHistory payment = new PaymentHistory();
            payment.TradeNo = trade;
            payment.TotalFee = 12.5m;
            payment.TradeStatus = "TRADE_SUCCESS";
            // Add returns the new key. The same entity is then updated, which relies on Add having
            // set its key.
            string id = (string)bll.Add(payment);
            Assert.Equal(count + 1, bll.GetMaxCounts());
            Assert.Equal(12.5m, bll.GetDetail(id).TotalFee);
            Assert.Contains(bll.GetList(), p => p.TradeNo == trade);
            payment.TradeStatus = "TRADE_FINISHED";
            Assert.Equal(1, bll.Update(payment));
            Assert.Equal("TRADE_FINISHED", bll.GetDetail(id).TradeStatus);
            Assert.Equal(1, bll.Delete(id));
            Assert.Null(bll.GetDetail(id));
        }
    }
}
