/*
 * Checks feedback, bulletins and seller scoring in the business layer against a live database,
 * tagging every row with a fresh TestMail tag so counts stay exact. The feedback and scoring tests
 * run inside HostedSite.Run. They build sellers, categories and services with the fixture helpers
 * and place orders through OrderInfoBLL.OrderService. The bulletin test calls BulletinBLL
 * directly, outside HostedSite.Run.
 */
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
    public class FeedbackTests
    {
        /// <summary>
        /// Saves a feedback row with good or bad content and returns the same object, whose
        /// FeedBackID the test reads after Add.
        /// </summary>
        private static FeedBack Rate(string serviceId, string userId, string orderId, bool good)
        {
            FeedBack feedback = new FeedBack();
            feedback.ServiceID = serviceId;
            feedback.UserId = userId;
            feedback.OrderID = orderId;
            feedback.Content = good ? "good" : "bad";
            feedback.IsGood = good;
            FeedBackBLL.Instance.Add(feedback);
            return feedback;
        }

        [Fact]
        public void FeedbackRatesTheServiceAndCompletesTheOrderComment()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string seller = NewSeller(tag);
                // NewSeller with b + tag gives the buyer the user name sellerb + tag, which the
                // paged feedback check below expects.
                string buyer = NewSeller("b" + tag);
                ServiceInfo service = AddService(seller, NewCategory(tag), "rated" + tag);
                // OrderService returns a string whose part after '=' is the new order id.
                string orderId = OrderInfoBLL.Instance.OrderService(service.ServiceID, buyer, null).Split('=')[1];
                FeedBackBLL bll = FeedBackBLL.Instance;
                Assert.False(bll.IsComment(buyer, orderId));
                FeedBack feedback = Rate(service.ServiceID, buyer, orderId, true);
                // Buyer good on the order, buyer bad on another order id, seller good on a third:
                // GoodRating 2, BadRating 1, three rows from two distinct users.
                Rate(service.ServiceID, buyer, "other" + tag, false);
                Rate(service.ServiceID, seller, "third" + tag, true);

                service = ServiceInfoBLL.Instance.GetDetail(service.ServiceID);
                Assert.Equal(2, service.GoodRating);
                Assert.Equal(1, service.BadRating);
                Assert.True(bll.IsComment(buyer, orderId));
                Assert.Equal(feedback.FeedBackID, bll.GetFeedBackByOrderId(orderId).FeedBackID);
                Assert.Equal(3, bll.GetFeebBackCount(service.ServiceID));
                Assert.Equal(2, bll.GetFeebBackDistinct(service.ServiceID));
                int count = 0;
                // Ordered by Content asc, page 1 of size 2 is bad then good, while count reports
                // all three rows.
                IList<FeedBack> page = bll.GetPagedFeedBack(1, 2, "ServiceID='" + service.ServiceID + "'", "Content asc", ref count);
                Assert.Equal(3, count);
                Assert.Equal(new[] { "bad", "good" }, page.Select(f => f.Content));
                Assert.Equal("sellerb" + tag, page[0].User.UserName);

                feedback.Reply = "thank you";
                Assert.Equal(1, bll.UpdateFeedBack(feedback));
                Assert.Equal("thank you", bll.GetDetail(feedback.FeedBackID).Reply);
                // By now the feedback on this order has left it in CommentCompleted.
                Assert.Equal((int)OrderState.CommentCompleted, OrderInfoBLL.Instance.GetDetail(orderId).StatusID);
                Assert.Contains(bll.GetList(), f => f.FeedBackID == feedback.FeedBackID);
                Assert.Equal(1, bll.Delete(feedback.FeedBackID));
                Assert.Null(bll.GetDetail(feedback.FeedBackID));
            });
        }

        [Fact]
        public void BulletinsAreReadByOrderAndLinkByTheirStatus()
        {
            string tag = TestMail.NewTag();
            string user = "user" + tag;
            BulletinBLL bll = BulletinBLL.Instance;
            // Only paid and other are alerts, and other belongs to another user, so it must not
            // appear in this user's lists.
            bll.AddBulletin("paid", "please ship", user, true, (int)bulletinStatus.gotPointToShopping, "order" + tag);
            bll.AddBulletin("cash", "confirm", user, false, (int)bulletinStatus.ConfirmCash, "order" + tag);
            bll.AddBulletin("system", "closed", user, false, (int)bulletinStatus.SystemBT, "/Pages/OrderList.aspx?id=order" + tag);
            bll.AddBulletin("other", "not yours", "other" + tag, true, (int)bulletinStatus.SystemBT, "x");

            Assert.Equal(3, bll.GetUnReadBulletin(user).Count);
            Bulletin alert = Assert.Single(bll.GetAlertBulletin(user));
            // A gotPointToShopping link becomes a ShoppingDetail path built from the order id,
            // ConfirmCash becomes an OrderDetail path, and SystemBT keeps the stored link as is.
            Assert.Equal("/Pages/ShoppingDetail.aspx?id=order" + tag, bll.GetRedirectPath(alert));
            Dictionary<string, string> paths = bll.GetUnReadBulletin(user).ToDictionary(b => b.Title, b => bll.GetRedirectPath(b));
            Assert.Equal("/Pages/OrderDetail.aspx?id=order" + tag, paths["cash"]);
            Assert.Equal("/Pages/OrderList.aspx?id=order" + tag, paths["system"]);

            // Only the SystemBT bulletin, whose link embeds the order id, is marked read; cash and
            // paid carry the same order id under other statuses and stay unread.
            bll.ReadBulletinByOrderID("order" + tag, bulletinStatus.SystemBT);
            Assert.Equal(new[] { "cash", "paid" }, bll.GetUnReadBulletin(user).Select(b => b.Title).OrderBy(t => t));
            int count = 0;
            // The paged list includes read bulletins: two on page 1 of size 2, with count 3.
            Assert.Equal(2, bll.GetPagedList(user, 2, 1, ref count).Count);
            Assert.Equal(3, count);

            alert.IsRead = true;
            Assert.Equal(1, bll.Update(alert));
            Assert.True(bll.GetDetail(alert.BulletinID).IsRead);
            Assert.Empty(bll.GetAlertBulletin(user));
            Assert.Equal(1, bll.Delete(alert.BulletinID));
            Assert.Null(bll.GetDetail(alert.BulletinID));
        }

        [Fact]
        public void TheSellersScoreWeighsRatingsAndForceClosedOrdersByLevelConfig()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string seller = NewSeller(tag);
                string category = NewCategory(tag);
                MellerexLevelBLL levels = new MellerexLevelBLL();
                // Level thresholds are 0, 10, 50 and 200; a new seller with no ratings sits at
                // level 0.
                Assert.Equal(new[] { 0, 10, 50, 200 }, levels.GetMellerexLevelList().Select(l => l.LevelScore));
                Assert.Equal("/Images/Level/level0.gif", levels.GetUserLevelByUserId(seller));
                Assert.Equal(0, ServiceInfoBLL.Instance.GetRateSumByUserId(seller));

                // Two services, 15 good/1 bad and 5 good/1 bad, give sums of 20 good and 2 bad.
                foreach (int[] ratings in new[] { new[] { 15, 1 }, new[] { 5, 1 } })
                {
                    ServiceInfo service = AddService(seller, category, "s" + ratings[0] + tag);
                    service.GoodRating = ratings[0];
                    service.BadRating = ratings[1];
                    ServiceInfoBLL.Instance.UpdateServiceInfo(service);
                }
                ServiceInfo sold = ServiceInfoBLL.Instance.GetDetailByTitle("s5" + tag);
                OrderInfo refunded = OrderInfoBLL.Instance.GetDetail(OrderInfoBLL.Instance.OrderService(sold.ServiceID, "buyer" + tag, null).Split('=')[1]);
                // A refunded order on the seller's service counts as one force-closed order in the
                // score.
                refunded.StatusID = (int)OrderState.OrderRefunded;
                OrderInfoBLL.Instance.Update(refunded);

                Assert.Equal(20, ServiceInfoBLL.Instance.GetGoodRateSumByUserId(seller));
                Assert.Equal(2, ServiceInfoBLL.Instance.GetBadRateSumByUserId(seller));
                Assert.Equal(22, ServiceInfoBLL.Instance.GetRateSumByUserId(seller));
                Assert.Equal(new[] { 1, -2, -5 }, new[] { levels.GoodRateScore, levels.BadRateScore, levels.ForceScore });
                // 20 × 1 + 2 × −2 + 1 × −5 = 11, which is at least 10 and below 50, so the seller
                // reaches level 1.
                Assert.Equal(20 * 1 + 2 * -2 + 1 * -5, ServiceInfoBLL.Instance.GetUserScoreByUserId(seller));
                Assert.Equal("/Images/Level/level1.gif", levels.GetUserLevelByUserId(seller));
                // After these lookups the level list is held in HttpContext.Current.Cache under
                // level.
                Assert.NotNull(HttpContext.Current.Cache["level"]);
            });
        }
    }
}
