/*
 * Tests of registration and activation, login and failed-login counting, password retrieval and
 * email change, user lookup and paging, roles, and block lists. Each test runs inside
 * HostedSite.Run, builds users from a fresh tag, and reads sent mail through TestMail.MailsTo to
 * extract the links and keys the BLL sends. Register fails the test unless FirstStepOfRegister
 * returns "100".
 */
using System.Linq;
using System.Text.RegularExpressions;
using PELNODEX.BLL;
using PELNODEX.Model;
using Xunit;

namespace PELNODEX.Tests
{
    public class UserTests
    {
        /// <summary>
        /// One tag fixes the user's name, email and password together, so later steps can rebuild
        /// the credentials from the tag alone.
        /// </summary>
        private static UserInfo NewUser(string tag)
        {
            UserInfo user = new UserInfo();
            user.UserName = "user" + tag;
            user.Email = tag + "@example.com";
            user.Password = "secret" + tag;
            return user;
        }

        private static string Register(string tag)
        {
            string userId;
            Assert.Equal("100", UserInfoBLL.Instance.FirstStepOfRegister(NewUser(tag), out userId));
            return userId;
        }

        [Fact]
        public void RegisterMailsAnActivationLinkWhoseKeyActivatesTheUser()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string userId = Register(tag);
                string other;
                // FirstStepOfRegister returns "201" when the email is taken and "202" when the
                // name is taken.
                UserInfo sameEmail = NewUser(TestMail.NewTag());
                sameEmail.Email = tag + "@example.com";
                Assert.Equal("201", UserInfoBLL.Instance.FirstStepOfRegister(sameEmail, out other));
                UserInfo sameName = NewUser(TestMail.NewTag());
                sameName.UserName = "user" + tag;
                Assert.Equal("202", UserInfoBLL.Instance.FirstStepOfRegister(sameName, out other));
                UserInfo unmailable = NewUser(TestMail.NewTag());
                unmailable.Email = "no address";
                Assert.Equal("110", UserInfoBLL.Instance.FirstStepOfRegister(unmailable, out other));
                Assert.Null(UserInfoBLL.Instance.GetDetailByName(unmailable.UserName));

                string mail = Assert.Single(TestMail.MailsTo(tag + "@example.com"));
                // The activation mail links to UserActive.aspx with the user id and a key made of
                // word characters; both are captured.
                Match link = Regex.Match(mail, @"http://127.0.0.1/Pages/UserActive\.aspx\?userid=([^&]+)&key=(\w+)");
                Assert.Equal(userId, link.Groups[1].Value);
                // A wrong key returns false and leaves State at 0. The mailed key sets State to 1,
                // and using it a second time returns false.
                Assert.False(UserInfoBLL.Instance.Activate(userId, "wrongkey"));
                Assert.Equal(0, UserInfoBLL.Instance.GetDetail(userId).State);
                Assert.True(UserInfoBLL.Instance.Activate(userId, link.Groups[2].Value));
                Assert.Equal(1, UserInfoBLL.Instance.GetDetail(userId).State);
                Assert.False(UserInfoBLL.Instance.Activate(userId, link.Groups[2].Value));

                UserField profile = new UserField();
                profile.UserID = userId;
                // SecondStepOfRegister fills FieldID on the object passed in and stores the
                // profile with State 1.
                UserFieldBLL.Instance.SecondStepOfRegister(profile);
                UserField stored = UserFieldBLL.Instance.GetDetailByUserID(userId);
                Assert.Equal(profile.FieldID, stored.FieldID);
                Assert.Equal(1, stored.State);
            });
        }

        [Fact]
        public void LoginTakesTheNameOrTheEmailWithThePasswordAndFailuresAreCountedPerAddress()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string userId = Register(tag);
                UserInfo user = UserInfoBLL.Instance.GetDetail(userId);
                // The address "A&B" is read back as "A&amp;B", so it is stored HTML-encoded.
                user.Address = "A&B";
                UserInfoBLL.Instance.Update(user);
                // Login accepts either the user name or the email with the password, and returns
                // null for a wrong or null password or a null name.
                Assert.Equal(userId, UserInfoBLL.Instance.Login("user" + tag, "secret" + tag).UserID);
                Assert.Equal(userId, UserInfoBLL.Instance.Login(tag + "@example.com", "secret" + tag).UserID);
                Assert.Equal("A&amp;B", UserInfoBLL.Instance.GetDetail(userId).Address);
                Assert.Null(UserInfoBLL.Instance.Login("user" + tag, "wrong"));
                Assert.Null(UserInfoBLL.Instance.Login("user" + tag, null));
                Assert.Null(UserInfoBLL.Instance.Login(null, "secret" + tag));

                // The IP is built from the tag so its counter starts empty. With true,
                // FaildLoginLog adds one and returns the new count; with false, it returns the
                // count unchanged: 0, 1, 2, 2.
                string ip = "10.1." + tag.Substring(0, 6);
                Assert.Equal(0, UserInfoBLL.Instance.FaildLoginLog(ip, false));
                Assert.Equal(1, UserInfoBLL.Instance.FaildLoginLog(ip, true));
                Assert.Equal(2, UserInfoBLL.Instance.FaildLoginLog(ip, true));
                Assert.Equal(2, UserInfoBLL.Instance.FaildLoginLog(ip, false));
                Assert.Equal(2, FailedLoginsBLL.Instance.GetDetail(ip).ErrorCount);
                // An IPv6 address is counted the same way; the two substrings need a tag at least
                // eight characters long.
                string ipv6 = "2a02:8108:a639:b328:c747:d254:" + tag.Substring(0, 4) + ":" + tag.Substring(4, 4);
                Assert.Equal(1, UserInfoBLL.Instance.FaildLoginLog(ipv6, true));
            });
        }

        [Fact]
        public void RetrievalMailCarriesTheRetrieveKeyAndChangingTheEmailAsksForActivationAgain()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string userId = Register(tag);
                UserInfoBLL.Instance.SendRetrievePasswordEmail(UserInfoBLL.Instance.GetDetail(userId));
                string mail = TestMail.MailsTo(tag + "@example.com").Single(m => m.Contains("Password.aspx"));
                // The retrieval mail's s parameter equals GetRetrieveKey applied to the user id
                // and the code stored with status 2 for that user.
                string code = ActivationCodeBLL.Instance.GetCodeByUserIDAndStatus(userId, 2).Code;
                Assert.Contains("Password.aspx?uid=" + userId + "&s=" + UserInfoBLL.Instance.GetRetrieveKey(userId, code), mail);

                UserInfo user = UserInfoBLL.Instance.GetDetail(userId);
                // The user is first activated with the key from the registration mail. This shows
                // that ChangeEmail then resets State from 1 back to 0.
                Assert.True(UserInfoBLL.Instance.Activate(userId, Regex.Match(TestMail.MailsTo(tag + "@example.com")
                    .Single(m => m.Contains("UserActive.aspx")), @"key=(\w+)").Groups[1].Value));
                // ChangeEmail saves the new address, sets State to 0 and sends exactly one mail to
                // the new address.
                UserInfoBLL.Instance.ChangeEmail(userId, "new" + tag + "@example.com");
                user = UserInfoBLL.Instance.GetDetail(userId);
                Assert.Equal("new" + tag + "@example.com", user.Email);
                Assert.Equal(0, user.State);
                Assert.Single(TestMail.MailsTo("new" + tag + "@example.com"));
            });
        }

        [Fact]
        public void UsersAreFoundByIdNameAndEmailListedPagedAndDeleted()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string first = Register(tag + "a");
                string second = Register(tag + "b");
                Assert.Equal("user" + tag + "a", UserInfoBLL.Instance.GetDetail(first).UserName);
                Assert.Equal(second, UserInfoBLL.Instance.GetDetailByName("user" + tag + "b").UserID);
                Assert.Equal(second, UserInfoBLL.Instance.GetDetailByEmail(tag + "b@example.com").UserID);
                Assert.Equal("user" + tag + "a", UserInfoBLL.Instance.GetUserName(first));
                Assert.Equal(first, UserInfoBLL.Instance.GetUserIdByUserName("user" + tag + "a"));
                Assert.Contains(UserInfoBLL.Instance.GetList(), u => u.UserID == second);

                // Sorted by UserName descending, the names are "user<tag>b" then "user<tag>a".
                // With one row per page, page 2 holds the first user. GetPagedList also sets
                // TotalCount and TotalPageCount on the pager.
                NetPager pager = new NetPager();
                pager.TableName = "UserInfo";
                pager.PrimaryKey = "UserID";
                pager.Where = "UserName like 'user" + tag + "%' or Email = 'nobody'";
                pager.Order = "UserName desc";
                pager.SortType = 3;
                pager.PageSize = 1;
                pager.PageIndex = 2;
                Assert.Equal(first, Assert.Single(UserInfoBLL.Instance.GetPagedList(pager)).UserID);
                Assert.Equal(2, pager.TotalCount);
                Assert.Equal(2, pager.TotalPageCount);

                // At least 2, because other users exist besides the two made here.
                Assert.True(UserInfoBLL.Instance.GetMaxCounts() >= 2);
                Assert.Equal(1, UserInfoBLL.Instance.Delete(first));
                Assert.Null(UserInfoBLL.Instance.GetDetail(first));
                Assert.DoesNotContain(UserInfoBLL.Instance.GetList(), u => u.UserID == first);
                // For a deleted user, GetUserName returns a fixed literal rather than null.
                Assert.Equal("用户不存在", UserInfoBLL.Instance.GetUserName(first));
            });
        }

        [Fact]
        public void RolesAreFoundByNameAndTheBlockListByBothUsers()
        {
            HostedSite.Run(() =>
            {
                RoleInfoBLL roles = RoleInfoBLL.Instance;
                // The "visitor" role must already exist; its name survives a round trip from name
                // to id and back to name.
                Assert.Equal("visitor", roles.GetRoleName(roles.GetRoleIDByName("visitor")));
                string tag = TestMail.NewTag();
                RoleInfo role = new RoleInfo();
                role.RoleName = "role" + tag;
                string roleId = (string)roles.Add(role);
                Assert.Equal(roleId, roles.GetRoleIDByName("role" + tag));
                role.RoleName = "renamed" + tag;
                Assert.Equal(1, roles.Update(role));
                Assert.Equal(roleId, roles.GetDetailByRoleName("renamed" + tag).RoleID);
                Assert.Equal(1, roles.Delete(roleId));
                // For a missing name, GetRoleIDByName returns the name followed by a fixed suffix
                // rather than null.
                Assert.Equal("renamed" + tag + "不存在", roles.GetRoleIDByName("renamed" + tag));

                BlackList block = new BlackList();
                block.UserID = "owner" + tag;
                block.BlackUser = "blocked" + tag;
                BlackListBLL.Instance.Add(block);
                // The block-list lookup takes the owner first and the blocked user second; with
                // the order swapped it returns null.
                BlackList found = BlackListBLL.Instance.GetDetailByUserID("owner" + tag, "blocked" + tag);
                Assert.Equal(block.ListID, found.ListID);
                Assert.Null(BlackListBLL.Instance.GetDetailByUserID("blocked" + tag, "owner" + tag));
                Assert.Equal(1, BlackListBLL.Instance.Delete(found));
                Assert.Null(BlackListBLL.Instance.GetDetailByUserID("owner" + tag, "blocked" + tag));
            });
        }
    }
}
