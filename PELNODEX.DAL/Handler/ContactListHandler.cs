/*
 * Fills in contact-list rows during a row-callback query. GetFullList looks up each row's contact
 * user name and its first and latest messages, then adds the row to the public contactlist, which
 * costs three extra queries per row.
 */
using System;
using System.Collections.Generic;
using PELNODEX.Model;
using PELNODEX.DAL.Dao;
using IBatisNet.DataMapper;
using System.Collections;

namespace PELNODEX.DAL.Handler
{
    /// <summary>
    /// 联系人列表处理类
    /// </summary>
    public class ContactListHandler
    {
        public IList<ContactList> contactlist = new List<ContactList>();

        /// <summary>
        /// Has the signature of an IBatisNet row callback; each non-null row is stored in
        /// contactlist.
        /// </summary>
        public void GetFullList(object sender, object parameterObj, IList list)
        {
            ContactList cl = GetFullContact(sender);
            if (cl != null)
            {
                contactlist.Add(cl);
            }
        }

        private ContactList GetFullContact(object sender)
        {
            try
            {
                if (sender != null)
                {
                    ContactList cl = (ContactList)sender;
                    UserInfo ui = new UserInfo();
                    ui.UserID = cl.ContactUserID;
                    UserInfo contactUser = UserInfoSqlMapDao.Instance.GetDetail(ui);
                    if (contactUser != null)
                    {
                        cl.ContactUserName = contactUser.UserName;
                    }
                    else
                    {
                        // A placeholder name is stored when no user matches, so ContactUserName is
                        // set on every non-null row.
                        cl.ContactUserName = "找不到联系人";
                    }
                    // FirstRecord and LatestRecord are overwritten only when the message lookup
                    // returns something; otherwise they keep whatever the row mapping gave them.
                    Message firstMessage = MessageSqlMapDao.Instance.GetDetail(cl.FirstMessage);
                    if (firstMessage != null)
                    {
                        cl.FirstRecord = firstMessage;
                    }

                    Message latestMessage = MessageSqlMapDao.Instance.GetDetail(cl.LatestMessage);
                    if (latestMessage != null)
                    {
                        cl.LatestRecord = latestMessage;
                    }
                    return cl;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                // Any failure, including a row that is not a ContactList, is rethrown wrapped with
                // this handler's name and with the original as InnerException.
                throw new Exception("Error executing ContactListHandler,  Cause: " + e.Message, e);
            }
        }

    }
}
