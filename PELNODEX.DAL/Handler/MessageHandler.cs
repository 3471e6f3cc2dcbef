/*
 * Fills out Message rows as they are read. It looks up sender and receiver names, and the
 * referenced service or request, then collects the messages. GetFullList has the row-delegate
 * shape, so a query can call it once per row. GetFullMessage can also be called on its own for one
 * message. Any failure is wrapped in a new Exception that keeps the original as its inner
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PELNODEX.Model;
using PELNODEX.DAL.Dao;

namespace PELNODEX.DAL.Handler
{
    /// <summary>
    /// 一个短信的构造者
    /// </summary>
    public class MessageHandler
    {
        /// <summary>
        /// Collects the filled-out messages across calls. A new handler per query keeps results
        /// from different queries apart.
        /// </summary>
        public IList<Message> messagelist = new List<Message>();
        /// <summary>
        /// Row callback: parameterObj and list are ignored, and only the row object in sender is
        /// used.
        /// </summary>
        public void GetFullList(object sender, object parameterObj, IList list)
        {
            // GetFullMessage returns null only for a null sender, so such rows are skipped.
            Message msg = GetFullMessage(sender);
            if (msg != null)
                messagelist.Add(msg);
        }

        /// <summary>
        /// Modifies the Message passed in and returns that same object, not a copy.
        /// </summary>
        public Message GetFullMessage(Object sender)
        {
            try
            {
                if (sender != null)
                {
                    // A sender that is not a Message throws InvalidCastException. The catch below
                    // wraps it.
                    Message msg = (Message)sender;
                    // One UserInfo is reused as the lookup key: UserID is set to the sender here
                    // and to the receiver further down, so each lookup must finish before the ID
                    // is changed.
                    UserInfo user = new UserInfo();
                    user.UserID = msg.Sender;

                    UserInfo senderInfo = UserInfoSqlMapDao.Instance.GetDetail(user);

                    if (senderInfo != null)
                    {
                        msg.SenderName = senderInfo.UserName;
                    }
                    else
                    {
                        // Placeholder text used when no user matches the sender id.
                        msg.SenderName = "找不到发信人";
                    }
                    // Overwrites the key, so the sender lookup above must already have run.
                    user.UserID = msg.Receiver;
                    UserInfo receiverInfo = UserInfoSqlMapDao.Instance.GetDetail(user);
                    if (receiverInfo != null)
                    {
                        msg.ReceiverName = receiverInfo.UserName;
                    }
                    else
                    {
                        // Placeholder text for an unknown receiver.
                        msg.ReceiverName = "找不到收信人";
                    }
                    // A null or empty RefServiceID skips the lookup, and RefService keeps its
                    // mapped value.
                    if (!string.IsNullOrEmpty(msg.RefServiceID))
                    {
                        Hashtable ht = new Hashtable();
                       ht.Add("ServiceID", msg.RefServiceID);
                      // GetDetail returns null, and deletes the service, when the service's owner
                      // or category is missing. In that case RefService ends up null even though
                      // an id was set.
                      ServiceInfo refservice = ServiceInfoSqlMapDao.Instance.GetDetail(ht);
                        msg.RefService = refservice;
                    }
                    // The request is looked up only when an id is present. An empty id leaves
                    // RefRequest as mapped.
                    if (!string.IsNullOrEmpty(msg.RefRequestID))
                    {
                      RequestInfo refrequest = RequestInfoSqlMapDao.Instance.GetDetail(msg.RefRequestID);
                      msg.RefRequest = refrequest;
                  }
                    return msg;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                // The message is prefixed with the handler name, and the original exception is
                // kept as the inner exception.
                throw new Exception("Error executing MessageHandler,  Cause: " + e.Message, e);
            }
        }
    }
}
