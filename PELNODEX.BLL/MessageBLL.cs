/*
 * Business layer for private messages between two users, reached through the lock-guarded lazy
 * singleton Instance and backed by one MessageSqlMapDao. SendMessage stamps state flags and dates,
 * inserts the message, and records it on both users' contact entries, all inside one daoManager
 * transaction. ShowMessage pages through the conversation between two users using a hand-built SQL
 * filter, then calls ReadMessage to mark the viewer's unread incoming messages as read. The
 * remaining list and delete helpers pass Hashtable parameters to GetListByParameters and
 * UpdateList. They work through separate sender and receiver state columns, so each party's view
 * of a message is tracked on its own flag.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using PELNODEX.Model;
using PELNODEX.DAL;
using PELNODEX.Common;
using PELNODEX.Common.Enum;

namespace PELNODEX.BLL
{
    /// <summary>
    /// Unlike the other BLL classes here, this one uses its daoManager field, to run SendMessage as
    /// a single transaction.
    /// </summary>
    public class MessageBLL
    {
        #region 初始化
        /// <summary>
        /// IBatisNetDaoManager实体
        /// </summary>
        private IBatisNet.DataAccess.IDaoManager daoManager =
            PELNODEX.DAL.ServiceConfig.Instance.DaoManager;
        /// <summary>
        /// Message的DAO实体
        /// </summary>
        private PELNODEX.DAL.Interface.IMessageDao dao = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        private MessageBLL()
        {
            // The DAO is fetched once, and every call on the singleton reuses it.
            this.dao = DAL.Dao.MessageSqlMapDao.Instance;
        }
        /// <summary>
        /// 单一实例
        /// </summary>
        private static MessageBLL instance = null;
        /// <summary>
        /// 取得该实例
        /// </summary>
        /// <returns>实体类实例</returns>
        public static MessageBLL Instance
        {
            get
            {
                // After the instance exists, this check skips the lock.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // The check is repeated under the lock so that a thread which waited on
                        // syncRoot does not build a second instance.
                        if (instance == null)
                        {
                            instance = new MessageBLL();
                        }
                    }
                }
                return instance;
            }
        }
        /// <summary>
        /// 静态同步变量，防止死锁
        /// </summary>
        private static object syncRoot = new object();
        #endregion
        public int GetMaxCounts()
        {
            try
            {
                int i = this.dao.GetMaxCounts();
                return i;
            }
            catch
            {
                // A bare throw rethrows the original exception with its stack trace; apart from
                // SendMessage's rollback, no catch block here handles anything.
                throw;
            }
        }

        #region 查询Query()
        /// <summary>
        /// 取得查询结果列表
        /// </summary>
        /// <returns>结果列表</returns>
        public IList<Message> GetList()
        {
            try
            {
                IList<Message> messagelist = this.dao.GetList();
                return messagelist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 取得查询结果列表
        /// </summary>
        /// <returns>结果列表</returns>
        private IList<Message> GetListByParameters(Object TopCounts, Message message)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("TopCounts", TopCounts);
                // Only TopCounts is put in the map; the list methods further down build their own
                // maps with other keys.
                IList<Message> messagelist = this.dao.GetListByParameters(ht);
                return messagelist;
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region 查询明细Detail()
        /// <summary>
        /// 取得明细信息
        /// </summary>
        /// <returns>明细实体对象</returns>
        public Message GetDetail(string messageid)
        {
            try
            {
                return this.dao.GetDetail(messageid);
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region 新增方法
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="Message">messageModel</param>
        /// <returns>插入的ID</returns>
        public object Add(Message message)
        {
            try
            {
                return this.dao.Add(message);
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <returns>更新记录数</returns>
        public int Update(Message message)
        {
            try
            {
                return this.dao.Update(message);
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <returns>删除记录数</returns>
        public int Delete(string messageid)
        {
            try
            {
                return this.dao.Delete(messageid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns>删除记录数</returns>
        public int Delete(Message message)
        {
            try
            {
                return this.dao.Delete(message);
            }
            catch
            {
                throw;
            }
        }
        #endregion
        /// <summary>
        /// The return value is message.MessageID, read after the insert and both contact writes, so
        /// the caller gets whatever ID the message holds once the DAO's Add has run.
        /// </summary>
        public object SendMessage(Message message)
        {
            try
            {
                //消息数据库存储分为两份，发送箱和接收箱
                daoManager.BeginTransaction();

                // All four flags are overwritten whatever the caller set, so a new message starts
                // with both the sender-side and receiver-side state set to Valid. ShowMessage
                // later filters each side on its own state column.
                message.SenderState = Convert.ToInt32(mellerexState.Valid);
                message.ReceiverState = Convert.ToInt32(mellerexState.Valid);
                message.State = Convert.ToInt32(mellerexState.Valid);
                message.IsDel = Convert.ToInt32(mellerexDel.Valid);

                // Each DateTime.Now call reads the clock separately, so these stamps can differ by
                // a few ticks; BeginDate and EndDate start out at the creation time.
                message.CreateDate = DateTime.Now;
                message.UpdateDate = DateTime.Now;
                message.BeginDate = DateTime.Now;
                message.EndDate = DateTime.Now;

                this.dao.Add(message);

                // One ContactList object is used for both directions: it is added for sender to
                // receiver, then UserID and ContactUserID are swapped and it is added again for
                // receiver to sender.
                ContactList contact = new ContactList();
                contact.UserID = message.Sender;
                contact.ContactUserID = message.Receiver;
                // MessageID is read after dao.Add, so the contact entries point to whatever ID the
                // message object holds once the insert has run.
                contact.LatestMessage = message.MessageID;
                contact.UpdateDate = DateTime.Now;

                ContactListBLL.Instance.Add(contact);

                contact.UserID = message.Receiver;
                contact.ContactUserID = message.Sender;
                contact.LatestMessage = message.MessageID;
                contact.UpdateDate = DateTime.Now;

                ContactListBLL.Instance.Add(contact);

                // The commit happens only after the message and both contact entries are written;
                // any exception before this point goes to the rollback below.
                daoManager.CommitTransaction();

                return message.MessageID;
            }
            catch
            {
                // This rolls back the transaction begun above, then rethrows the original
                // exception so the caller still sees the failure.
                daoManager.RollBackTransaction();
                throw;
            }
        }

        public IList<Message> ShowMessage(string userid,string contactuserid,int pagesize,int pageindex, ref int recordcount)
        {
            try
            {                
                // Paging is handed to NetPager. The table, key and ordering are fixed here; only
                // the WHERE text depends on the inputs.
                NetPager pager = new NetPager();
                pager.TableName = "Message";
                pager.PrimaryKey = "MessageID";
                pager.PageIndex = pageindex;
                pager.PageSize = pagesize;
                // Messages are sorted oldest first, and MessageID breaks ties between messages
                // with the same CreateDate, so the order across pages is deterministic.
                pager.Order = "CreateDate asc,MessageID asc";
                pager.SortType = (int)NetPager.SqlSortType.Multi;
                // Each single quote is doubled before the IDs are placed inside quoted literals;
                // for example, o'k becomes o''k, so the quote is read as a character instead of
                // closing the string.
                string safeUserId = EscapeSqlValue(userid);
                string safeContactUserId = EscapeSqlValue(contactuserid);
                // For userid u1 and contactuserid u2 this gives (Sender='u1' and Receiver='u2' and
                // SenderState=1) or (Sender='u2' and Receiver='u1' and ReceiverState=1). That
                // covers both directions of the conversation, each filtered on the viewer's own
                // state column.
                pager.Where = "(Sender='" + safeUserId + "' and Receiver='" + safeContactUserId +
                    "' and SenderState=1) or (Sender='" + safeContactUserId +
                    "' and Receiver='" + safeUserId + "' and ReceiverState=1" + ")";
                IList<Message> messagelist = this.dao.GetPagedList(pager);
                // TotalCount is read only after GetPagedList has run, and it is reported through
                // the ref parameter.
                recordcount = pager.TotalCount;
                // Messages are marked read after they are fetched, so the returned objects still
                // carry the IsRead values they had before this call. Only messages whose receiver
                // is userid are affected.
                MessageBLL.Instance.ReadMessage(messagelist, userid);
                return messagelist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // A null value passes through as null instead of throwing.
            return value == null ? null : value.Replace("'", "''");
        }

        public void ReadMessage(IList<Message> list, string receiver)
        {
            try
            {
                ArrayList array = new ArrayList();
                for (int i = 0; i < list.Count; i++)
                {
                    // Only messages addressed to this receiver that are still unread are
                    // collected; messages the user sent are left alone.
                    if (list[i].Receiver == receiver && !(list[i].IsRead))
                    {
                        array.Add(list[i]);
                    }
                }
                if (array != null)
                {
                    // When there is nothing to mark, UpdateList is not called at all.
                    if (array.Count > 0)
                    {
                        Hashtable ht = new Hashtable();
                        ht.Add("list", array);
                        // ReadMessage passes an isRead key, while the delete helpers below pass a
                        // messageState key instead; the keys in the map are what tell these
                        // UpdateList calls apart.
                        ht.Add("isRead", true);
                        this.dao.UpdateList(ht);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        public IList<Message> GetUnReadMessage(string userid)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("receiver", userid);
                // isRead is passed as 0 and the receiver state as an int, so the request asks for
                // unread messages whose receiver-side flag is still Valid.
                ht.Add("isRead", 0);
                ht.Add("receiverState", Convert.ToInt32(mellerexState.Valid));
                return this.dao.GetListByParameters(ht);
            }
            catch
            {
                throw;
            }
        }

        public IList<Message> GetMessageBySenderAndReceiver(string sender,
                string receiver, string queryfor)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("sender", sender);
                ht.Add("receiver", receiver);
                // queryfor picks which side's state flag filters the list. If it equals the
                // sender, senderState is added; if it equals the receiver, receiverState is added.
                // Both are added when sender and receiver are the same user, and neither when
                // queryfor matches neither, which leaves no state filter.
                if (queryfor == sender)
                {
                    ht.Add("senderState", mellerexState.Valid);
                }
                if(queryfor == receiver)
                {
                    ht.Add("receiverState", mellerexState.Valid);
                }
                return this.dao.GetListByParameters(ht);
            }
            catch
            {
                throw;
            }
        }

        public void DeleteReceiveList(IList<Message> receivelist)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("list", receivelist);
                // The value is the name of the receiver-side state column. Only DeleteSendList
                // names the sender-side column, so each party's deletion goes through its own
                // flag.
                ht.Add("messageState", "receiverState");
                this.dao.UpdateList(ht);
            }
            catch
            {
                throw;
            }
        }

        public void DeleteSendList(IList<Message> sendlist)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("list", sendlist);
                // The call has the same shape as in DeleteReceiveList but names senderState, the
                // column ShowMessage checks for messages the viewer sent.
                ht.Add("messageState", "senderState");
                this.dao.UpdateList(ht);
            }
            catch
            {
                throw;
            }
        }
    }
}
