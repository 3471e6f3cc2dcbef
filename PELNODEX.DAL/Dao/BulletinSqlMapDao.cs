/*
 * Provides data access for Bulletin records through a lazily created singleton, mapping each
 * method onto one iBATIS mapped statement through the BaseSqlMapDao helpers. Reads, the filtered
 * and paged lists, and writes are separate calls, and no state is kept between them apart from the
 * shared instance.
 */
using System;
using System.Collections.Generic;

using PELNODEX.DAL;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;

namespace PELNODEX.DAL.Dao
{
    public class BulletinSqlMapDao : BaseSqlMapDao, IBulletinDao
    {
        private BulletinSqlMapDao() { }

        #region 单件实现

        private static IBulletinDao instance = null;
        private static object syncRoot = new object();

        public static IBulletinDao Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // Checked again under the lock so that callers who arrive at the same time
                        // on first use end up sharing a single instance.
                        if (instance == null)
                        {
                            instance = new BulletinSqlMapDao();
                        }
                    }
                }
                return instance;
            }
        }

        #endregion

        public Bulletin GetDetail(string bulletinid)
        {
            try
            {
                // GetDetail and GetList share the SelectBulletin statement; here the bulletin id
                // is the parameter, while GetList passes null.
                return ExecuteQueryForObject<Bulletin>("SelectBulletin", bulletinid);
            }
            catch
            {
                throw;
            }
        }

        public IList<Bulletin> GetList()
        {
            try
            {
                return ExecuteQueryForList<Bulletin>("SelectBulletin", null);
            }
            catch
            {
                throw;
            }
        }

        public IList<Bulletin> GetListByParams(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<Bulletin>("SelectBulletinByParams",objParameters);
            }
            catch
            {
                throw;
            }
        }

        public object Add(Bulletin bulletin)
        {
            try
            {
                return ExecuteInsert("InsertBulletin", bulletin);
            }
            catch
            {
                throw;
            }
        }

        public int Update(Bulletin bulletin)
        {
            try
            {
                return ExecuteUpdate("UpdateBulletin", bulletin);
            }
            catch
            {
                throw;
            }
        }

        public int Delete(string bulletinid)
        {
            try
            {
                return ExecuteDelete("DeleteBulletin", bulletinid);
            }
            catch
            {
                throw;
            }
        }

        public IList<Bulletin> GetPagedList(object parameterObject)
        {

            try
            {
                // The paging input is passed on untouched as the parameter object, so page number,
                // page size and any filter must be fields that the GetPagedBulletinList statement
                // reads; the as-cast leaves the already typed list unchanged.
                return ExecuteQueryForList<Bulletin>("GetPagedBulletinList",
                                                     parameterObject) as
                    IList<Bulletin>;
            }
            catch (Exception)
            {
                // Rethrows the same exception object with its original stack trace.
                throw;
            }

        }
    }
}
