/*
 * Reads and writes FailedLogins records, keyed by an IP address string, through a lazily built
 * singleton. Each method passes one iBATIS mapped statement name and its parameter to the
 * BaseSqlMapDao helpers. The count, list, detail, insert, update and delete calls share no state
 * beyond that instance, and each rethrows any failure unchanged.
 */
using System.Collections.Generic;
using PELNODEX.DAL;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// FailedLoginsSqlMapDao 的摘要说明.
    /// </summary>	
    public class FailedLoginsSqlMapDao : BaseSqlMapDao, IFailedLoginsDao
    {
        private FailedLoginsSqlMapDao() { }

        #region 单件实现

        private static IFailedLoginsDao instance = null;
        private static object syncRoot = new object();

        public static IFailedLoginsDao Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // The repeated check under the lock stops two racing first calls from
                        // building two instances.
                        if (instance == null)
                        {
                            instance = new FailedLoginsSqlMapDao();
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
                // This is an unboxing cast, so the result has to be a boxed Int32; any other
                // value, including null, makes the cast throw.
                return (int)ExecuteQueryForObject("SelectFailedLoginsByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }

        public IList<FailedLogins> GetList()
        {
            try
            {
                return ExecuteQueryForList<FailedLogins>("SelectFailedLogins", null);
            }
            catch
            {
                throw;
            }
        }

        public IList<FailedLogins> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<FailedLogins>("SelectFailedLoginsByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }

        public FailedLogins GetDetail(string ipaddress)
        {
            try
            {
                // Runs the same statement as GetList, with the IP address string as its parameter
                // instead of null.
                return ExecuteQueryForObject<FailedLogins>("SelectFailedLogins", ipaddress);
            }
            catch
            {
                throw;
            }
        }

        public object Add(FailedLogins failedlogins)
        {
            try
            {
                // Whatever ExecuteInsert returns is passed back as object, with no conversion.
                return ExecuteInsert("InsertFailedLogins", failedlogins);
            }
            catch
            {
                throw;
            }
        }

        public int Update(FailedLogins failedlogins)
        {
            try
            {
                return ExecuteUpdate("UpdateFailedLogins", failedlogins);
            }
            catch
            {
                throw;
            }
        }

        public int Delete(string ipaddress)
        {
            try
            {
                return ExecuteDelete("DeleteFailedLogins", ipaddress);
            }
            catch
            {
                throw;
            }
        }

        public int Delete(FailedLogins failedlogins)
        {
            try
            {
                // Uses the same statement as Delete(string), with IpAddress as the key; a null
                // failedlogins throws when that property is read.
                return ExecuteDelete("DeleteFailedLogins", failedlogins.IpAddress);
            }
            catch
            {
                throw;
            }
        }
    }
}
