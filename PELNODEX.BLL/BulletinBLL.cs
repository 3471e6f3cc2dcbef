/*
 * Business layer for per-user bulletins: a lazily created singleton wraps the bulletin DAO and
 * adds the rules for creating, querying and marking them read. AddBulletin fills a new record with
 * a fresh GUID and unread, not-deleted defaults, then hands it to Add. The unread query, the alert
 * query and the mark-read routine each build a Hashtable of named criteria for the DAO's
 * GetListByParams. GetPagedList instead builds a NetPager carrying SQL WHERE text. GetRedirectPath
 * turns a bulletin's RedirectID and StatusID into a page link, and DAO errors are rethrown
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELNODEX.Model;
using PELNODEX.DAL;
using PELNODEX.DAL.Dao;
using PELNODEX.DAL.Interface;
using System.Web;
using System.Web.UI;
using System.Collections;
using PELNODEX.Common.Enum;
namespace PELNODEX.BLL
{
    /// <summary>
    /// Bulletin业务类
    /// </summary>
    public class BulletinBLL
    {
        private IBulletinDao dao = null;

        /// <summary>
        /// Created on first use by Instance and shared afterwards.
        /// </summary>
        private static BulletinBLL instance = null;

        private static object syncRoot = new object();

        /// <summary>
        /// 基础构造函数		
        /// </summary>

        private BulletinBLL()
        {

            dao = BulletinSqlMapDao.Instance;
        }

        #region 单件实现
        /// <summary>
        /// 单件实现
        /// </summary>
        /// <value>The instance.</value>
        public static BulletinBLL Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists; the inner check stops
                // two racing threads from each creating one.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new BulletinBLL();
                        }
                    }
                }
                return instance;
            }
        }
        #endregion


        /// <summary>
        /// 根据详细信息，获取Bulletin实体
        /// </summary>
        /// <param name="bulletinid">实体对象的主键值</param>
        /// <returns>Bulletin实体对象</returns>
        public Bulletin GetDetail(string bulletinid)
        {
            try
            {
                return dao.GetDetail(bulletinid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 获取Bulletin实体列表
        /// </summary>
        /// <returns>Bulletin实体列表</returns>
        public IList<Bulletin> GetList()
        {
            try
            {

                IList<Bulletin> infolist = dao.GetList();



                return infolist;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 根据参数，获取Bulletin实体列表
        /// </summary>
        /// <param name="bulletin">实体对象</param>
        /// <returns>Bulletin实体对象列表</returns>
        private IList<Bulletin> GetListByParams(object TopCounts, Bulletin bulletin)
        {
            try
            {
                // Only "TopCounts" is passed to the DAO as a criterion.
                Hashtable htTemp = new Hashtable();
                htTemp.Add("TopCounts", TopCounts);
                IList<Bulletin> infolist = dao.GetListByParams(htTemp);

                return infolist;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 添加Bulletin
        /// </summary>
        /// <param name="bulletin">实体对象</param>
        /// <returns>成功:1,变化的行数;失败:小于等于0的数</returns>
        public object Add(Bulletin bulletin)
        {
            try
            {
                return dao.Add(bulletin);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 更新Bulletin
        /// </summary>
        /// <param name="bulletin">实体对象</param>
        /// <returns>成功:1,变化的行数;失败:小于等于0的数</returns>
        public int Update(Bulletin bulletin)
        {
            try
            {
                return dao.Update(bulletin);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 删除Bulletin
        /// </summary>
        /// <param name="bulletinid">实体对象的主键值</param>
        /// <returns>成功:1,变化的行数;失败:小于等于0的数</returns>
        public int Delete(string bulletinid)
        {
            try
            {
                return dao.Delete(bulletinid);
            }
            catch
            {
                throw;
            }

        }

        public void AddBulletin(string title, string content, string userid, bool showalert, int status,string RedirectID)
        {
            try
            {
                Bulletin bulletin = new Bulletin();
                // A new GUID string is the key, so repeated calls with the same arguments create
                // separate bulletins.
                bulletin.BulletinID = Guid.NewGuid().ToString();
                bulletin.Title = title;
                bulletin.BulletinContent = content;
                bulletin.UserID = userid;
                bulletin.ShowAlert = showalert;
                bulletin.RedirectID = RedirectID;
                bulletin.StatusID = status;
                // New bulletins start unread and not deleted; BeginDate and EndDate are both set
                // to the creation time.
                bulletin.IsRead = false;
                bulletin.IsDel = (int)mellerexDel.NoDel;
                bulletin.CreateDate = DateTime.Now;
                bulletin.UpdateDate = DateTime.Now;
                bulletin.BeginDate = DateTime.Now;
                bulletin.EndDate = DateTime.Now;
                // Goes through Add, and the value Add returns is discarded.
                Add(bulletin);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public IList<Bulletin> GetUnReadBulletin(string userid)
        {
            try
            {
                // Criteria are not deleted, unread, and addressed to userid.
                Hashtable ht = new Hashtable();
                ht.Add("isDel", (int)mellerexDel.NoDel);
                ht.Add("isRead", false);
                ht.Add("userID", userid);
                return dao.GetListByParams(ht);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public IList<Bulletin> GetAlertBulletin(string userid)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("isDel", (int)mellerexDel.NoDel);
                ht.Add("isRead", false);
                ht.Add("userID", userid);
                // Uses the same criteria as GetUnReadBulletin plus showAlert, so the result is the
                // subset of unread bulletins with ShowAlert set.
                ht.Add("showAlert", true);
                return dao.GetListByParams(ht);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public IList<Bulletin> GetPagedList(string userid, int pagesize, int pageindex, ref int recordcount)
        {
            try
            {
                NetPager pager = new NetPager();
                pager.TableName = "Bulletin";
                pager.PageIndex = pageindex;
                pager.PrimaryKey = "BulletinID";
                // Single quotes are doubled so the user ID stays inside the SQL string literal
                // built below; for example a'b becomes a''b.
                string safeUserId = userid == null ? null : userid.Replace("'", "''");
                // Matches the user's own bulletins and also those with an empty UserID, if not
                // deleted; a null userid formats as an empty string, so then only empty-UserID
                // rows match.
                pager.Where = string.Format("(UserID='{0}' or UserID='') and IsDel={1}", safeUserId, (int)mellerexDel.NoDel);
                // Sorts newest first, with BulletinID as a tie-breaker so the page order stays
                // stable when CreateDate values repeat.
                pager.Order = "CreateDate desc,BulletinID asc";
                pager.SortType = (int)NetPager.SqlSortType.Multi;
                pager.PageSize = pagesize;
                IList<Bulletin> lst = dao.GetPagedList(pager);
                // TotalCount is read only after the paged query has run with this pager, and it is
                // handed back through recordcount.
                recordcount = pager.TotalCount;
                return lst;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string GetRedirectPath(Bulletin bulletin)
        {
            // A RedirectID containing "Pages" is taken as a ready path and returned as it is;
            // otherwise it is treated as an ID and the status picks the page. A null RedirectID
            // throws at this call.
            if (bulletin.RedirectID.Contains("Pages"))
            {
                return bulletin.RedirectID;
            }
            else
                if (bulletin.StatusID == (int)PELNODEX.Common.Enum.bulletinStatus.gotPointToShopping)
                {
                    // Example: status gotPointToShopping with RedirectID "42" gives
                    // "/Pages/ShoppingDetail.aspx?id=42".
                    return "/Pages/ShoppingDetail.aspx?id=" + bulletin.RedirectID;
                }
                else
                    if (bulletin.StatusID == (int)PELNODEX.Common.Enum.bulletinStatus.ConfirmCash)
                    {
                        return "/Pages/OrderDetail.aspx?id=" + bulletin.RedirectID;
                    }
                    else
                    {
                        // Any other status gives an empty string, meaning there is no link.
                        return "";
                    }
        }

        public void ReadBulletinByOrderID(string orderID,PELNODEX.Common.Enum.bulletinStatus status)
        {
            try
            {
                Hashtable ht = new Hashtable();
                // The order ID is wrapped in % signs, the SQL LIKE wildcard form; for example "A1"
                // becomes "%A1%".
                ht.Add("redirectID", string.Format("%{0}%", orderID));
                ht.Add("statusID", (int)status);
                ht.Add("isRead", false);
                ht.Add("isDel", (int)mellerexDel.NoDel);
                IList<Bulletin> lst = dao.GetListByParams(ht);
                // Each match is saved by its own Update call with no enclosing transaction, so an
                // exception partway through leaves the earlier ones already marked read.
                foreach (Model.Bulletin bul in lst)
                {
                    bul.IsRead = true;
                    this.Update(bul);
                }
            }
            catch (Exception)
            {
                
                throw;
            }
        }
    }
}
