/*
 * Round-trip tests for the reference-data business classes: menus, key/value base data, regions,
 * account types and user accounts. Each test uses TestMail.NewTag to make its rows unique. It then
 * writes the rows through a BLL instance, checks every lookup against them, and finally updates
 * and deletes them. None of these tests run inside HostedSite.Run, so they call the BLL classes
 * directly. Row counts are checked as differences from a value read earlier, so rows left by other
 * tests do not matter.
 */
using System.Linq;
using PELNODEX.BLL;
using PELNODEX.Model;
using Xunit;

namespace PELNODEX.Tests
{
    public class ReferenceDataTests
    {
        /// <summary>
        /// Builds a menu with State 1 and a PageUrl derived from the name; for example, "topX"
        /// gives "/Manage/topX.aspx". IsDel keeps its default.
        /// </summary>
        private static Menu NewMenu(string name, string parentId)
        {
            Menu menu = new Menu();
            menu.MenuName = name;
            menu.ParentID = parentId;
            menu.PageUrl = "/Manage/" + name + ".aspx";
            menu.State = 1;
            return menu;
        }

        [Fact]
        public void MenusAreFoundByParentAndNameAndNameTheirParent()
        {
            MenuBLL menus = MenuBLL.Instance;
            string tag = TestMail.NewTag();
            int count = menus.GetMaxCounts();
            string topId = (string)menus.Add(NewMenu("top" + tag, "0"));
            string childId = (string)menus.Add(NewMenu("child" + tag, topId));
            // Flagging this child IsDel 1 splits the lookups. GetMenuByParentID returns only the
            // other child, while GetListByParameters filtered by parent returns both.
            Menu hidden = NewMenu("hidden" + tag, topId);
            hidden.IsDel = 1;
            menus.Add(hidden);

            Assert.Equal(count + 3, menus.GetMaxCounts());
            Assert.Equal(childId, Assert.Single(menus.GetMenuByParentID(topId)).MenuID);
            Assert.Equal(topId, menus.GetMenuByName("top" + tag).MenuID);
            Assert.Null(menus.GetMenuByName("none" + tag));
            // GetParentMenu returns the parent's name. For a menu whose ParentID is "0", it
            // returns the fixed literal checked on the next line instead.
            Assert.Equal("top" + tag, menus.GetParentMenu(childId));
            Assert.Equal("无", menus.GetParentMenu(topId));
            Assert.Contains(menus.GetList(), m => m.MenuID == childId);
            Assert.Single(menus.GetListByParameters(1, null, null));
            Assert.Equal(2, menus.GetListByParameters(null, topId, null).Count);

            Menu child = menus.GetDetail(childId);
            child.PageUrl = "/Manage/changed.aspx";
            // Update and Delete return the number of rows affected. Delete accepts either the
            // entity or its id.
            Assert.Equal(1, menus.Update(child));
            Assert.Equal("/Manage/changed.aspx", menus.GetDetail(childId).PageUrl);
            Assert.Equal(1, menus.Delete(child));
            Assert.Equal(1, menus.Delete(topId));
            Assert.Null(menus.GetDetail(childId));
        }

        [Fact]
        public void BaseDataIsReadByIdByKeyAndByKeyAndValue()
        {
            BaseDataBLL data = BaseDataBLL.Instance;
            string key = "key" + TestMail.NewTag();
            // Both rows share one DataKey and differ only by value. Lookups by key therefore
            // return both rows, while the (key, value) lookup picks one.
            foreach (string value in new[] { "a", "b" })
            {
                BaseData item = new BaseData();
                item.DataKey = key;
                item.DataValue = value;
                data.Add(item);
            }
            // The DataID that Add generated is only known by reading the row back by key and
            // value.
            BaseData b = data.GetDetail(key, "b");
            Assert.Equal("b", data.GetDetail(b.DataID).DataValue);
            Assert.Equal(b.DataID, Assert.Single(data.GetListByDataID(b.DataID)).DataID);
            // The values are sorted before comparing, so the check does not depend on the order
            // the list comes back in.
            Assert.Equal(new[] { "a", "b" }, data.GetListByDataKey(key).Select(d => d.DataValue).OrderBy(v => v));
            // GetKeyList's elements are cast to string before Contains is applied.
            Assert.Contains(key, data.GetKeyList().Cast<string>());
            int count = data.GetMaxCounts();
            b.DataValue = "c";
            Assert.Equal(1, data.Update(b));
            // Once the value is changed to "c", the (key, "b") lookup finds nothing and returns
            // null.
            Assert.Null(data.GetDetail(key, "b"));
            Assert.Equal(1, data.Delete(b));
            Assert.Equal(count - 1, data.GetMaxCounts());
        }

        [Fact]
        public void RegionsAreFoundByCodeAndParentCode()
        {
            GBADBLL regions = GBADBLL.GetInstance();
            // The bare tag is the province code and tag + "01" is the city code. The city links to
            // the province only through ADParentCode equal to that tag.
            string code = TestMail.NewTag();
            GBAD province = new GBAD();
            province.ADCode = code;
            province.ADName = "省" + code;
            province.ADParentCode = "0";
            string provinceId = (string)regions.Add(province);
            GBAD city = new GBAD();
            city.ADCode = code + "01";
            city.ADName = "市" + code;
            city.ADParentCode = code;
            regions.Add(city);

            Assert.Equal("市" + code, Assert.Single(regions.GetListByADParentCode(code)).ADName);
            Assert.Equal("省" + code, regions.GetNameByCode(code));
            // For an unknown code, GetNameByCode returns a fixed literal rather than null.
            Assert.Equal("火星", regions.GetNameByCode("none" + code));
            Assert.Equal(code, regions.GetDetail(provinceId).ADCode);
            // Add's return value for the city is discarded, so this check relies on Add having
            // filled city.ADID on the object passed in.
            Assert.Contains(regions.GetList(), r => r.ADID == city.ADID);
            city.ADName = "新市" + code;
            Assert.Equal(1, regions.Update(city));
            Assert.Equal("新市" + code, regions.GetNameByCode(code + "01"));
            // The child region is deleted before its parent. The parent is deleted by id, and
            // GetDetail afterward returns null.
            Assert.Equal(1, regions.Delete(city));
            Assert.Equal(1, regions.Delete(provinceId));
            Assert.Null(regions.GetDetail(provinceId));
        }

        [Fact]
        public void AccountTypesListOnlyActiveOnesAndAUserHasOneActiveAccount()
        {
            string tag = TestMail.NewTag();
            AccountType bank = new AccountType();
            bank.AccountTypeName = "bank" + tag;
            bank.State = 1;
            string bankId = (string)AccountTypeBLL.GetInstance().Add(bank);
            // State is never set on this type, so it keeps its default. GetAccountTypeList leaves
            // it out, while the bank type with State 1 appears.
            AccountType closed = new AccountType();
            closed.AccountTypeName = "closed" + tag;
            AccountTypeBLL.GetInstance().Add(closed);
            Assert.Contains(AccountTypeBLL.GetInstance().GetAccountTypeList(), t => t.AccountTypeID == bankId);
            // closed.AccountTypeID is read from the object itself, which relies on Add having
            // filled it in.
            Assert.DoesNotContain(AccountTypeBLL.GetInstance().GetAccountTypeList(), t => t.AccountTypeID == closed.AccountTypeID);
            bank.AccountTypeName = "renamed" + tag;
            Assert.Equal(1, AccountTypeBLL.GetInstance().Update(bank));
            Assert.Equal("renamed" + tag, AccountTypeBLL.GetInstance().GetDetail(bankId).AccountTypeName);

            UserAccount account = new UserAccount();
            account.UserID = "user" + tag;
            account.AccountTypeID = bankId;
            account.Account = "6222" + tag;
            // State is left unset before Add, yet GetUserAccountByUserId finds the account on the
            // next line.
            string accountId = (string)UserAccountBLL.GetInstance().Add(account);
            Assert.Equal("6222" + tag, UserAccountBLL.GetInstance().GetUserAccountByUserId("user" + tag).Account);
            // After State is set to 0 and saved, GetUserAccountByUserId returns null for this
            // user.
            account.State = 0;
            Assert.Equal(1, UserAccountBLL.GetInstance().Update(account));
            Assert.Null(UserAccountBLL.GetInstance().GetUserAccountByUserId("user" + tag));
            // The account is deleted before the account type it points to. The bank type is
            // deleted by entity and the closed type by id.
            Assert.Equal(1, UserAccountBLL.GetInstance().Delete(accountId));
            Assert.Equal(1, AccountTypeBLL.GetInstance().Delete(bank));
            Assert.Equal(1, AccountTypeBLL.GetInstance().Delete(closed.AccountTypeID));
        }
    }
}
