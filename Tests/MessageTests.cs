/*
 * Covers private messages, conversation lists, buyer requests and reports through their
 * business-layer singletons against the shared database. Users come from NewSeller, and the
 * assertions expect its user name to be "seller" followed by the passed tag, so a buyer made with
 * "b" + tag is named "sellerb" + tag. Tests that create users or services run inside
 * HostedSite.Run; the report test uses only the store.
 */
using System.Collections.Generic;
using System.Linq;
using PELNODEX.BLL;
using PELNODEX.Model;
using Xunit;
using static PELNODEX.Tests.ServiceFixture;

namespace PELNODEX.Tests
{
    public class MessageTests
    {
        /// <summary>
        /// Sends one message, optionally tied to a service, and returns the new message id, which
        /// SendMessage gives back as an object.
        /// </summary>
        private static string Send(string from, string to, string content, string serviceId = null)
        {
            Message message = new Message();
            message.Sender = from;
            message.Receiver = to;
            message.Content = content;
            message.RefServiceID = serviceId;
            return (string)MessageBLL.Instance.SendMessage(message);
        }

        [Fact]
        public void MessagesAreSentReadAsAConversationAndHiddenPerSide()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string seller = NewSeller(tag);
                string buyer = NewSeller("b" + tag);
                ServiceInfo service = AddService(seller, NewCategory(tag), "asked" + tag);
                string first = Send(buyer, seller, "hello", service.ServiceID);
                Send(seller, buyer, "hi");
                Send(buyer, seller, "deal?");
                MessageBLL bll = MessageBLL.Instance;
                Assert.Equal("hello", bll.GetDetail(first).Content);
                // Both messages the buyer sent are unread for the seller; the seller's own "hi" is
                // not counted.
                Assert.Equal(2, bll.GetUnReadMessage(seller).Count);

                int count = 0;
                // ShowMessage pages the conversation oldest first: with page size 2, page 1 holds
                // "hello" and "hi", while count reports all 3. Showing the page marks the seller's
                // shown messages read, so only "deal?" stays unread.
                IList<Message> page = bll.ShowMessage(seller, buyer, 2, 1, ref count);
                Assert.Equal(3, count);
                Assert.Equal(new[] { "hello", "hi" }, page.Select(m => m.Content));
                Assert.Equal("sellerb" + tag, page[0].SenderName);
                Assert.Equal("seller" + tag, page[0].ReceiverName);
                Assert.Equal("asked" + tag, page[0].RefService.Title);
                Assert.Single(bll.GetUnReadMessage(seller));

                // The third argument names whose view is read or changed. DeleteSendList hides the
                // buyer's two sent messages from the buyer only, so the seller still sees both and
                // the buyer's conversation keeps just "hi".
                bll.DeleteSendList(bll.GetMessageBySenderAndReceiver(buyer, seller, buyer));
                Assert.Empty(bll.GetMessageBySenderAndReceiver(buyer, seller, buyer));
                Assert.Equal(2, bll.GetMessageBySenderAndReceiver(buyer, seller, seller).Count);
                Assert.Equal(new[] { "hi" }, bll.ShowMessage(buyer, seller, 10, 1, ref count).Select(m => m.Content));
                Assert.Equal(1, count);
                // DeleteReceiveList hides the same two messages on the seller's side, which also
                // takes them out of the seller's unread list.
                bll.DeleteReceiveList(bll.GetMessageBySenderAndReceiver(buyer, seller, seller));
                Assert.Empty(bll.GetUnReadMessage(seller));

                Message message = bll.GetDetail(first);
                message.Content = "changed";
                Assert.Equal(1, bll.Update(message));
                Assert.Equal("changed", bll.GetDetail(first).Content);
                Assert.Equal(1, bll.Delete(first));
                Assert.Null(bll.GetDetail(first));
            });
        }

        [Fact]
        public void ConversationsListTheirContactWithFirstAndLatestMessage()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string me = NewSeller(tag);
                string friend = NewSeller("f" + tag);
                string stranger = NewSeller("s" + tag);
                // The user writes first to friend and only receives from stranger, giving two
                // contacts; "fromme" and "tome" split them by who sent the first message.
                string first = Send(me, friend, "one");
                string latest = Send(friend, me, "two");
                Send(stranger, me, "three");

                int count = 0;
                ContactListBLL bll = ContactListBLL.Instance;
                IList<ContactList> all = bll.GetPagedList(me, "all", 10, 1, ref count);
                Assert.Equal(2, count);
                ContactList withFriend = all.Single(c => c.ContactUserID == friend);
                Assert.Equal("sellerf" + tag, withFriend.ContactUserName);
                Assert.Equal("one", withFriend.FirstRecord.Content);
                Assert.Equal("two", withFriend.LatestRecord.Content);
                Assert.Equal(friend, Assert.Single(bll.GetPagedList(me, "fromme", 10, 1, ref count)).ContactUserID);
                Assert.Equal(stranger, Assert.Single(bll.GetPagedList(me, "tome", 10, 1, ref count)).ContactUserID);
                // LatestMessage and FirstMessage hold message ids, while FirstRecord and
                // LatestRecord carry the messages themselves.
                Assert.Equal(latest, bll.GetDetail(withFriend.ContactID).LatestMessage);

                // DeleteDialog with state 0 hides the conversation and its messages for this user
                // only, and friend still sees both. A new message from friend brings the contact
                // back, and its first message stays the original one.
                withFriend.State = 0;
                bll.DeleteDialog(withFriend);
                Assert.Equal(new[] { stranger }, bll.GetPagedList(me, "all", 10, 1, ref count).Select(c => c.ContactUserID));
                Assert.Empty(MessageBLL.Instance.ShowMessage(me, friend, 10, 1, ref count));
                Assert.Equal(2, MessageBLL.Instance.ShowMessage(friend, me, 10, 1, ref count).Count);
                Send(friend, me, "again");
                Assert.Equal(2, bll.GetPagedList(me, "all", 10, 1, ref count).Count);
                Assert.Equal(first, bll.GetDetail(withFriend.ContactID).FirstMessage);
            });
        }

        [Fact]
        public void RequestsAreListedByStatusAndUserWithTheirAuthor()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string user = NewSeller(tag);
                RequestInfoBLL bll = RequestInfoBLL.Instance;
                string[] ids = new string[3];
                for (int i = 0; i < 3; i++)
                {
                    RequestInfo request = new RequestInfo();
                    request.UserID = user;
                    request.Title = "need" + i + tag;
                    request.StatusID = i == 2 ? 2 : 1;
                    request.Price = 10 * i;
                    bll.Add(request);
                    ids[i] = request.RequestID;
                    // Creation dates are moved back after Add so the requests are 10, 9 and 8
                    // minutes old, which makes the third request the newest.
                    request.CreateDate = System.DateTime.Now.AddMinutes(i - 10);
                    bll.Update(request);
                }
                RequestInfo read = bll.GetDetail(ids[1]);
                Assert.Equal("need1" + tag, read.Title);
                Assert.Equal("seller" + tag, read.User.UserName);
                // Status 1 rows come before the status 2 row and, within a status, newer comes
                // first, hence ids 1, 0, 2. GetListByStatusID with 1 returns a single row.
                Assert.Equal(new[] { ids[1], ids[0], ids[2] }, bll.GetListByStatusIDOrder(10, user).Select(r => r.RequestID));
                Assert.Contains(bll.GetListOfAllNewRequest("1"), r => r.RequestID == ids[0] && r.User.UserID == user);
                Assert.Single(bll.GetListByStatusID(1, "1"));

                int count = 0;
                // The filter is given as SQL text. With page size 2, the first page holds the two
                // newest requests, while count reports all three.
                IList<RequestInfo> page = bll.GetPagedList(2, 1, "UserID='" + user + "'", ref count);
                Assert.Equal(3, count);
                Assert.Equal(new[] { ids[2], ids[1] }, page.Select(r => r.RequestID));
                Assert.All(page, r => Assert.Equal(user, r.User.UserID));
                Assert.Equal(1, bll.Delete(ids[0]));
                Assert.Null(bll.GetDetail(ids[0]));
            });
        }

        [Fact]
        public void ReportsAreStoredListedAndPaged()
        {
            string tag = TestMail.NewTag();
            InformListBLL bll = InformListBLL.Instance;
            int count = bll.GetMaxCounts();
            InformList report = new InformList();
            report.FromUser = "from" + tag;
            report.ToUser = "to" + tag;
            report.InformReason = "spam";
            string id = (string)bll.Add(report);
            Assert.Equal(count + 1, bll.GetMaxCounts());
            Assert.Equal("spam", bll.GetDetail(id).InformReason);
            Assert.Contains(bll.GetList(), r => r.ListID == id);

            // The pager carries table, key, filter and paging in; after GetPagedList it also
            // carries the total page count out.
            NetPager pager = new NetPager();
            pager.TableName = "InformList";
            pager.PrimaryKey = "ListID";
            pager.Where = "FromUser='from" + tag + "'";
            pager.SortType = 1;
            pager.PageSize = 10;
            pager.PageIndex = 1;
            Assert.Equal(id, Assert.Single(bll.GetPagedList(pager)).ListID);
            Assert.Equal(1, pager.TotalPageCount);

            report.InformReason = "fraud";
            Assert.Equal(1, bll.Update(report));
            Assert.Equal("fraud", bll.GetDetail(id).InformReason);
            Assert.Equal(1, bll.Delete(report));
            Assert.Null(bll.GetDetail(id));
        }
    }
}
