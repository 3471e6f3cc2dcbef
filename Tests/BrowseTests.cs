/*
 * Exercises service browsing, keywords and favorites in the business layer against a live database
 * inside HostedSite.Run. Each test takes a fresh tag from TestMail.NewTag and builds its own
 * seller, category and services around it. Rows from other runs therefore never match the filters,
 * and counts can be asserted exactly. Services are seeded through the fixture helpers, then
 * adjusted and saved with UpdateServiceInfo before the queries run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PELNODEX.BLL;
using PELNODEX.Model;
using Xunit;
using static PELNODEX.Tests.ServiceFixture;

namespace PELNODEX.Tests
{
    public class BrowseTests
    {
        private static string[] Titles(IList<ServiceInfo> services)
        {
            // Keeps only the first letter of each title, the A, B or C put before the tag, so
            // orders compare as short arrays.
            return services.Select(s => s.Title.Substring(0, 1)).ToArray();
        }

        [Fact]
        public void BrowsingFiltersSortsAndPagesThroughTheProcedure()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string seller = NewSeller(tag);
                string category = NewCategory(tag);
                string key = "kw" + tag.Substring(0, 6);
                // Per service: view count, good rating, sales count. A = 30,1,2; B = 10,3,1; C =
                // 20,2,3, so each sort gives a different order.
                int[][] figures = { new[] { 30, 1, 2 }, new[] { 10, 3, 1 }, new[] { 20, 2, 3 } };
                for (int i = 0; i < 3; i++)
                {
                    // B gets no keyword, so the keyword search below finds only A and C.
                    ServiceInfo service = AddService(seller, category, "ABC"[i] + tag, i == 1 ? new string[0] : new[] { key });
                    service.ViewCount = figures[i][0];
                    service.GoodRating = figures[i][1];
                    service.SalesCount = figures[i][2];
                    service.HasVideo = i == 2;
                    // A is three days old, B two and C one, so newest first is C, B, A.
                    service.CreateDate = DateTime.Now.AddDays(i - 3);
                    ServiceInfoBLL.Instance.UpdateServiceInfo(service);
                }
                ServiceInfoBLL bll = ServiceInfoBLL.Instance;
                int count = 0;
                // The default order is newest first, and the category string category + tag finds
                // the same three services as the value NewCategory returned.
                Assert.Equal(new[] { "C", "B", "A" }, Titles(bll.GetPagedServiceInfo("category" + tag, "", null, "", 0, 1, 1, 10, ref count)));
                Assert.Equal(3, count);
                Assert.Equal(new[] { "C", "B", "A" }, Titles(bll.GetPagedServiceInfo(category, "", "Newest", "", 0, 1, 1, 10, ref count)));
                // Popularity follows ViewCount 30, 20, 10; Rating follows GoodRating 3, 2, 1;
                // Hotsale follows SalesCount 3, 2, 1.
                Assert.Equal(new[] { "A", "C", "B" }, Titles(bll.GetPagedServiceInfo(category, "", "Popularity", "", 0, 1, 1, 10, ref count)));
                Assert.Equal(new[] { "B", "C", "A" }, Titles(bll.GetPagedServiceInfo(category, "", "Rating", "", 0, 1, 1, 10, ref count)));
                Assert.Equal(new[] { "C", "A", "B" }, Titles(bll.GetPagedServiceInfo(category, "", "Hotsale", "", 0, 1, 1, 10, ref count)));
                // Random has no fixed order, so only the set of titles is checked.
                Assert.Equal(new[] { "A", "B", "C" }, Titles(bll.GetPagedServiceInfo(category, "", "Random", "", 0, 1, 1, 10, ref count)).OrderBy(t => t));
                Assert.Equal(new[] { "C", "A" }, Titles(bll.GetPagedServiceInfo("", key, "", "", 0, 1, 1, 10, ref count)));
                // An unmatched keyword yields null, while the unknown category at the end yields
                // an empty list.
                Assert.Null(bll.GetPagedServiceInfo("", "none" + tag, "", "", 0, 1, 1, 10, ref count));
                // The fifth argument 1 returns only C, the one service with HasVideo set, and 2
                // returns the other two.
                Assert.Equal(new[] { "C" }, Titles(bll.GetPagedServiceInfo("", "", "", "seller" + tag, 1, 1, 1, 10, ref count)));
                Assert.Equal(new[] { "B", "A" }, Titles(bll.GetPagedServiceInfo("", "", "", "seller" + tag, 2, 1, 1, 10, ref count)));
                // Page 2 of size 2 in newest order holds just A, while count still reports all
                // three.
                Assert.Equal(new[] { "A" }, Titles(bll.GetPagedServiceInfo(category, "", "", "", 0, 1, 2, 2, ref count)));
                Assert.Equal(3, count);
                Assert.Empty(bll.GetPagedServiceInfo("none" + tag, "", "", "", 0, 1, 1, 10, ref count));

                bll.ChangeStatus(bll.GetDetailByTitle("B" + tag).ServiceID, 0);
                // With B's status set to 0, the sixth argument 1 hides B, 2 and 3 include it, and
                // 4 matches nothing.
                Assert.Equal(new[] { "C", "A" }, Titles(bll.GetPagedServiceInfo(category, "", "", "", 0, 1, 1, 10, ref count)));
                Assert.Equal(new[] { "C", "B", "A" }, Titles(bll.GetPagedServiceInfo(category, "", "", "", 0, 2, 1, 10, ref count)));
                Assert.Equal(new[] { "C", "B", "A" }, Titles(bll.GetPagedServiceInfo(category, "", "", "", 0, 3, 1, 10, ref count)));
                Assert.Empty(bll.GetPagedServiceInfo(category, "", "", "", 0, 4, 1, 10, ref count));

                int total = 0, pages = 0;
                // Sorted by ViewCount desc, page 1 of size 2 is A (30) then C (20); a total of 3
                // gives 2 pages, and B is counted even though its status is 0.
                IList<ServiceInfo> page = bll.GetServiceInfoListPage("ServiceInfo", "*", "ServiceID", "CategoryID='" + category + "'",
                    "ViewCount desc", 3, 0, 2, 1, ref total, ref pages);
                Assert.Equal(new[] { "A", "C" }, Titles(page));
                Assert.Equal(3, total);
                Assert.Equal(2, pages);
            });
        }

        [Fact]
        public void ListsFindServicesByTextStatusAndSellerAndRankKeywords()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string seller = NewSeller(tag);
                string category = NewCategory(tag);
                string hot = "hot" + tag.Substring(0, 6);
                // Every service gets the hot keyword; t0 adds cold0 and the others share warm plus
                // five tag characters, giving hot 4 uses, warm 3 and cold0 1.
                ServiceInfo[] services = Enumerable.Range(0, 4)
                    .Select(i => AddService(seller, category, "t" + i + tag, hot, i == 0 ? "cold" + i : "warm" + tag.Substring(0, 5)))
                    .ToArray();
                ServiceInfoBLL bll = ServiceInfoBLL.Instance;
                Assert.Equal(services[1].ServiceID, Assert.Single(bll.GetListWhereTitleLike("t1" + tag, 5)).ServiceID);
                Assert.Equal(2, bll.GetListWhereDescLike(tag, 2).Count);
                // An empty title search returns null rather than an empty list.
                Assert.Null(bll.GetListWhereTitleLike("", 5));
                // Status 2 on t3 drops it from the InForce list (4 to 3) unless false is passed,
                // and GetServiceListByUserId with 2 finds only t3.
                bll.ChangeStatus(services[3].ServiceID, 2);
                Assert.Equal(3, bll.GetListByStatus(seller, Common.Enum.ServiceStatus.InForce).Count);
                Assert.Equal(4, bll.GetListByStatus(seller, Common.Enum.ServiceStatus.InForce, false).Count);
                Assert.Equal(services[3].ServiceID, Assert.Single(bll.GetServiceListByUserId(seller, 2)).ServiceID);
                Assert.Equal(2, bll.GetUserServiceElseByUserId("2", seller, services[0].ServiceID).Count);
                Assert.DoesNotContain(bll.GetUserServiceElseByUserId("5", seller, services[0].ServiceID), s => s.ServiceID == services[0].ServiceID);
                // Tags come back as one comma-joined string in no set order, so they are split and
                // sorted.
                Assert.Equal(new[] { "cold0", hot }, bll.GetTagList(services[0].ServiceID).Split(',').OrderBy(k => k));
                // Keywords are ranked by how many of the category's services use them: hot 4, warm
                // 3, cold0 1.
                Assert.Equal(new[] { hot, "warm" + tag.Substring(0, 5), "cold0" }, KeywordBLL.Instance.GetHotKeyByCategory("category" + tag));
                Assert.Null(KeywordBLL.Instance.GetHotKeyByCategory("none" + tag));
                Assert.Equal(hot, KeywordBLL.Instance.GetHotestKey()[0]);
            });
        }

        [Fact]
        public void FavoritesAreKeptPerUserAndListTheirServices()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string seller = NewSeller(tag);
                string category = NewCategory(tag);
                ServiceInfo first = AddService(seller, category, "first" + tag);
                ServiceInfo second = AddService(seller, category, "second" + tag);
                foreach (ServiceInfo service in new[] { first, second })
                {
                    Favorite favorite = new Favorite();
                    favorite.UserID = "fan" + tag;
                    favorite.ServiceID = service.ServiceID;
                    FavoriteBLL.Instance.Add(favorite);
                }
                Assert.True(FavoriteBLL.Instance.Contain(first.ServiceID, "fan" + tag));
                Assert.False(FavoriteBLL.Instance.Contain(first.ServiceID, "other" + tag));
                Assert.Equal(1, FavoriteBLL.Instance.GetSFavCountByServiceId(first.ServiceID));

                NetPager pager = new NetPager();
                pager.TableName = "Favorite";
                pager.PrimaryKey = "FavoriteID";
                pager.Where = "UserID='fan" + tag + "'";
                pager.Order = "CreateDate desc";
                pager.SortType = 3;
                pager.PageSize = 10;
                pager.PageIndex = 1;
                // The pager selects the fan's Favorite rows, and GetPagedFavoriteServiceList turns
                // them into the services they point at, with each seller's UserName filled in.
                IList<ServiceInfo> services = FavoriteBLL.Instance.GetPagedFavoriteServiceList(pager);
                Assert.Equal(new[] { "first" + tag, "second" + tag }, services.Select(s => s.Title).OrderBy(t => t));
                Assert.All(services, s => Assert.Equal("seller" + tag, s.UserName));
                // The paged call writes TotalCount back onto the pager object.
                Assert.Equal(2, pager.TotalCount);

                // The stored row is looked up by user and service to get its FavoriteID; Delete
                // returns the number of rows removed, here 1.
                Favorite stored = FavoriteBLL.Instance.GetList().Single(f => f.UserID == "fan" + tag && f.ServiceID == first.ServiceID);
                Assert.Equal(1, FavoriteBLL.Instance.Delete(stored.FavoriteID));
                Assert.False(FavoriteBLL.Instance.Contain(first.ServiceID, "fan" + tag));
                Assert.Equal(0, FavoriteBLL.Instance.GetSFavCountByServiceId(first.ServiceID));
                pager.Where = "UserID='nobody" + tag + "'";
                // A user with no favorites gets null, not an empty list.
                Assert.Null(FavoriteBLL.Instance.GetPagedFavoriteServiceList(pager));
            });
        }
    }
}
