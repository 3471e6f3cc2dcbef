/*
 * Gives InformList records a singleton data access object in which each method runs one named
 * iBATIS mapped statement through the BaseSqlMapDao helpers. Its paged read passes the NetPager
 * straight to the statement and returns the mapped list, with no row handler in between. Beyond
 * the shared instance no state is kept, and every catch rethrows the original exception.
 */
using System.Collections.Generic;

using IBatisNet.DataMapper;

using PELNODEX.DAL;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using PELNODEX.DAL.Handler;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// InformListSqlMapDao 的摘要说明.
    /// </summary>	
    public class InformListSqlMapDao : BaseSqlMapDao, IInformListDao
    {
        private InformListSqlMapDao() { }

        #region 单件实现

        /// <summary>
        /// Set lazily by Instance under syncRoot and shared by every caller after that.
        /// </summary>
        private static IInformListDao instance = null;
        private static object syncRoot = new object();

        public static IInformListDao Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new InformListSqlMapDao();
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
                // The count comes back as object and is unboxed directly, so it must be a non-null
                // Int32 or the cast throws.
                return (int)ExecuteQueryForObject("SelectInformListByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }

        public IList<InformList> GetList()
        {
            try
            {
                return ExecuteQueryForList<InformList>("SelectInformList", null);
            }
            catch
            {
                throw;
            }
        }

        public IList<InformList> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<InformList>("SelectInformListByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }

        public InformList GetDetail(string listid)
        {
            try
            {
                // Shares SelectInformList with GetList; here the list id string is the parameter
                // rather than null.
                return ExecuteQueryForObject<InformList>("SelectInformList", listid);
            }
            catch
            {
                throw;
            }
        }

        public object Add(InformList informlist)
        {
            try
            {
                return ExecuteInsert("InsertInformList", informlist);
            }
            catch
            {
                throw;
            }
        }

        public int Update(InformList informlist)
        {
            try
            {
                return ExecuteUpdate("UpdateInformList", informlist);
            }
            catch
            {
                throw;
            }
        }

        public int Delete(string listid)
        {
            try
            {
                return ExecuteDelete("DeleteInformList", listid);
            }
            catch
            {
                throw;
            }
        }

        public int Delete(InformList informlist)
        {
            try
            {
                // Uses ListID as the key for the same statement that Delete(string) runs; a null
                // informlist throws when ListID is read.
                return ExecuteDelete("DeleteInformList", informlist.ListID);
            }
            catch
            {
                throw;
            }
        }

        public IList<InformList> GetPagedList(NetPager pager)
        {
            try
            {
                // The NetPager itself is the parameter object, so paging values reach the
                // GetPagedInform statement only through its properties; the as-cast leaves the
                // typed list as it is.
                return ExecuteQueryForList<InformList>("GetPagedInform", pager) as IList<InformList>;
            }
            catch
            {
                throw;
            }
        }
    }
}
