/*
 * Wraps the ContactList DAO in a lazily created, process-wide singleton and adds the rules for
 * conversation rows. Add either refreshes a matching row or creates a new one with a GUID id.
 * GetPagedList builds a SQL filter and a NetPager for one user's active rows. DeleteDialog saves a
 * row and then removes the messages on both sides through MessageBLL. The other public methods
 * pass straight to the DAO. Every catch block rethrows unchanged, so callers see the original
 * exception and stack trace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IBatisNet.DataAccess;
using PELNODEX.DAL;
using System.Collections;
using PELNODEX.Model;

namespace PELNODEX.BLL
{
    public class ContactListBLL
    {
        //得到一个对象实体
        private IDaoManager daoManager = ServiceConfig.Instance.DaoManager;
        /// <summary>
        /// Set once by the private constructor; every data call in this class goes through this DAO
        /// instance.
        /// </summary>
        PELNODEX.DAL.Interface.IContactListDao dao = null;
        #region 构造函数
        private ContactListBLL()
        {
            dao = PELNODEX.DAL.Dao.ContactListSqlMapDao.Instance;
        }
        #endregion
        #region 单例模式
        //静态实例
        private static ContactListBLL instance = null;
        //静态只读实例，用于lock
        private static readonly object syncRoot = new object();
        /// <summary>
        ///获取业务逻辑层唯一的实例
        /// </summary>
        public static ContactListBLL Instance
        {
            get
            {
                // The first check skips the lock once the instance exists. The second check,
                // inside the lock, stops two threads that both saw null from each building an
                // instance.
                if (instance == null)//第一重检查
                {
                    lock (syncRoot)
                    {
                        if (instance == null)//第二重检查
                        {
                            instance = new ContactListBLL();
                        }
                    }
                }
                return instance;
            }
        }
        #endregion

        /// <summary>
        /// 得到本系统的总词条数
        /// </summary>
        public int GetMaxCounts()
        {
            try
            {
                int iMaxRow = dao.GetMaxCounts();
                return iMaxRow;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据过滤条件取得词条的前几行
        /// 如果过滤条件类和总行数均为空则返回整个表
        /// </summary>
        public IList<ContactList> GetList()
        {
            try
            {
                IList<ContactList> list = dao.GetList();
                return list;
            }
            catch
            {
                throw;
            }
        }

        private IList<ContactList> GetListByParameters(Object TopCounts, ContactList contactlist)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("TopCounts", TopCounts);
                IList<ContactList> list = dao.GetListByParameters(ht);
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 返回一个用键值为关键字的对象
        /// 键值字段是主关键字
        /// 因此只可能有一条记录
        /// </summary>
        public ContactList GetDetail(string contactid)
        {
            try
            {
                // The id is wrapped in a probe object with only ContactID set, so both GetDetail
                // overloads reach the same DAO GetDetail call.
                ContactList contactlist = new ContactList();
                contactlist.ContactID = contactid;

                ContactList detail = dao.GetDetail(contactlist);
                return detail;
            }
            catch
            {
                throw;
            }
        }

        public ContactList GetDetail(ContactList contact)
        {
            try
            {
                return dao.GetDetail(contact);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves a conversation for the passed contact without creating a duplicate of a row the
        /// DAO already finds for it.
        /// </summary>
        public void Add(ContactList contact)
        {
            try
            {
                // Looks for a row matching the passed object; which of its fields the lookup
                // compares is decided by the DAO's GetDetail mapping.
                ContactList cl = dao.GetDetail(contact);
                // An existing row is refreshed instead: it takes the new latest message and update
                // date, and is set active and not deleted again even if it had been removed. It is
                // then saved through Update and nothing is inserted.
                if (cl != null)
                {
                    cl.LatestMessage = contact.LatestMessage;
                    cl.UpdateDate = contact.UpdateDate;
                    cl.State = (int)Common.Enum.mellerexState.Active;
                    cl.IsDel = (int)Common.Enum.mellerexDel.NoDel;

                    this.Update(cl);
                    return;
                }

                // New row: a fresh GUID becomes the id, overwriting any id the caller set. The
                // latest message also becomes the first message, which GetPagedList later joins to
                // Message to find who started the conversation.
                contact.ContactID = Guid.NewGuid().ToString();
                contact.FirstMessage = contact.LatestMessage;
                contact.State = (int)Common.Enum.mellerexState.Active;
                contact.IsDel = (int)Common.Enum.mellerexDel.NoDel;
                contact.CreateDate = DateTime.Now;
                contact.BeginDate = DateTime.Now;
                contact.EndDate = DateTime.Now;

                dao.Add(contact);
            }
            catch
            {
                throw;
            }
        }

        
        public int Update(ContactList contactlist)
        {
            try
            {
                int iRow = dao.Update(contactlist);
                return iRow;
            }
            catch
            {
                throw;
            }
        }

        public int Delete(string contactid)
        {
            try
            {

                int iRow = dao.Delete(contactid);
                return iRow;
            }
            catch
            {
                throw;
            }
        }

        public int Delete(ContactList contactlist)
        {
            try
            { 
                int iRow = dao.Delete(contactlist);
                return iRow;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns one page of the user's active, not-deleted contact rows, newest update first,
        /// and passes the total out through recordcount.
        /// </summary>
        public IList<ContactList> GetPagedList(string userid, string type, int pagesize, int pageindex, ref int recordcount)
        {
            try
            {
                // A null user id becomes an empty string, and each single quote is doubled so the
                // value stays inside the quoted SQL literal. Example: O'Neil becomes O''Neil.
                string safeUserId = (userid ?? string.Empty).Replace("'", "''");
                // type "fromme" appends Sender equal to the user, and "tome" appends Sender not
                // equal to the user. Any other value, including null, adds no sender condition, so
                // both kinds are listed.
                string where = string.Format("UserID='{0}' and State={1} and IsDel={2}", safeUserId, (int)Common.Enum.mellerexState.Active, (int)Common.Enum.mellerexDel.NoDel);
                
                //是否显示我收到的还是发出的
                if (type == "fromme")
                {
                    where += " and Sender='" + safeUserId + "'";
                }
                else if (type == "tome")
                {
                    where += " and Sender!='" + safeUserId + "'";
                }

                NetPager page = new NetPager();
                // The derived table adds the Sender of each row's first message through the join
                // on FirstMessage = MessageID. Under standard SQL null comparison, rows with no
                // matching Message get a null Sender and match neither the fromme nor the tome
                // condition.
                page.TableName = "(select b.Sender,a.* from ContactList a left join Message b on a.FirstMessage=b.MessageID) as TEMP";//多个子查询 视图
                page.PrimaryKey = "ContactID";
                page.PageIndex = pageindex;
                page.PageSize = pagesize;
                // ContactID as the second key gives rows with equal UpdateDate a fixed order, so
                // they keep the same place from page to page.
                page.Order = "UpdateDate Desc,ContactID asc";//第一个是排序条件，第二个是排序规则（这里是降序）
                page.SortType = (int)NetPager.SqlSortType.Multi;
                page.Where = where;

                IList<ContactList> list = dao.GetPagedList(page);

                // Read only after the DAO call returns, so the count passed out is whatever the
                // pager holds once the query has run.
                recordcount = page.TotalCount;

                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the passed contact row as the caller prepared it, then deletes the messages
        /// exchanged between UserID and ContactUserID.
        /// </summary>
        public void DeleteDialog(ContactList contact)
        {
            try
            {
                // The row update comes first and the message deletions follow as separate calls,
                // so an exception in a later step leaves the earlier update already issued.
                this.Update(contact);

                //同时把双方聊天记录删除
                IList<Message> sentMessages = MessageBLL.Instance.GetMessageBySenderAndReceiver(contact.UserID, contact.ContactUserID, contact.UserID);
                // Messages the user sent to the contact go to DeleteSendList; the third argument
                // is the user id in both queries. The Count check skips the delete call when the
                // list is empty.
                if (sentMessages.Count > 0)
                {
                    MessageBLL.Instance.DeleteSendList(sentMessages);
                }

                // The reverse direction, messages the contact sent to the user, is handled the
                // same way but through DeleteReceiveList.
                IList<Message> receivedMessages = MessageBLL.Instance.GetMessageBySenderAndReceiver(contact.ContactUserID, contact.UserID, contact.UserID);
                if (receivedMessages.Count > 0)
                {
                    MessageBLL.Instance.DeleteReceiveList(receivedMessages); 
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
