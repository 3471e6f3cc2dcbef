/*
 * Gives ContactList records a singleton data access object whose methods each run one named iBATIS
 * mapped statement through the inherited BaseSqlMapDao helpers. Most methods return the helper's
 * result directly. The paged read instead passes each row to a ContactListHandler and returns the
 * list that handler built. Apart from the shared instance, nothing is stored between calls.
 */
using System.Collections.Generic;

using PELNODEX.DAL;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;
using PELNODEX.DAL.Handler;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// ContactListSqlMapDao 的摘要说明.
    /// </summary>	
    public class ContactListSqlMapDao : BaseSqlMapDao, IContactListDao
    {
        private ContactListSqlMapDao() { }

        #region 单件实现

        /// <summary>
        /// Stays null until the first read of Instance and is then reused for the life of the
        /// process.
        /// </summary>
        private static IContactListDao instance = null;
        private static object syncRoot = new object();

        public static IContactListDao Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new ContactListSqlMapDao();
                        }
                    }
                }
                return instance;
            }
        }
        #endregion

        public int GetMaxCounts()
        {
            try
            {
                // The direct cast requires the statement to return a boxed Int32; a null count or
                // a count of another type throws here.
                return (int)ExecuteQueryForObject("SelectContactListByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }

        public IList<ContactList> GetList()
        {
            try
            {
                return ExecuteQueryForList<ContactList>("SelectContactList", null);
            }
            catch
            {
                throw;
            }
        }

        public IList<ContactList> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<ContactList>("SelectContactListByParameters", objParameters);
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
                // Uses the SelectContactList statement that GetList also runs, but passes the
                // whole entity as the parameter instead of null.
                return ExecuteQueryForObject<ContactList>("SelectContactList", contact);
            }
            catch
            {
                throw;
            }
        }

        public object Add(ContactList contactlist)
        {
            try
            {
                return ExecuteInsert("InsertContactList", contactlist);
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
                return ExecuteUpdate("UpdateContactList", contactlist);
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
                return ExecuteDelete("DeleteContactList", contactid);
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
                // Reaches the same statement as Delete(string), with ContactID as the key; a null
                // contactlist throws when that property is read.
                return ExecuteDelete("DeleteContactList", contactlist.ContactID);
            }
            catch
            {
                throw;
            }
        }

        public IList<ContactList> GetPagedList(NetPager pager)
        {
            try
            {
                // A new handler on each call keeps rows from earlier calls out of the returned
                // list.
                ContactListHandler contactHandle = new ContactListHandler();
                // Each row that GetPagedContactList produces is handed to GetFullList as it is
                // read. The handler's contactlist is read only after this call returns, once every
                // row has been passed in.
                ExecuteWithRowDelegate("GetPagedContactList", pager, contactHandle.GetFullList);
                return contactHandle.contactlist;
            }
            catch
            {
                throw;
            }
        }
    }
}
