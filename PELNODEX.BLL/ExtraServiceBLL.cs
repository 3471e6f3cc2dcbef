/*
 * Wraps the extra-service data access object in a singleton that is created on first use. Most
 * methods forward one call to that object and rethrow any exception unchanged. AddExtraService
 * carries the one business rule in the class. It asks the data layer whether a matching record
 * exists and, only if none does, stamps a new GUID key, the active and not-deleted flags and
 * current timestamps before inserting through Add. GetDetailByServiceID and the private top-count
 * helper both query through the DAO's parameter-map method.
 */
using System;
using System.Collections.Generic;
using IBatisNet.DataAccess;
using PELNODEX.DAL;
using PELNODEX.Model;
using PELNODEX.DAL.Interface;
using PELNODEX.Common;
using System.Collections;
using PELNODEX.DAL.Dao;
using PELNODEX.Common.Enum;

namespace PELNODEX.BLL
{
    /// <summary>
    /// 附加子服务信息业务逻辑处理类
    /// </summary>
    public class ExtraServiceBLL : BaseBLL
    {
        /// <summary>
        /// Stays null until the first read of Instance, so the object is built on demand rather
        /// than when the type loads.
        /// </summary>
        private static ExtraServiceBLL instance = null;
        /// <summary>
        /// Lock object used only while Instance creates the singleton.
        /// </summary>
        private static readonly object syncRoot = new Object(); 
        private IDaoManager daoManager = ServiceConfig.Instance.DaoManager;
        private IExtraServiceDao dao = null;

        private ExtraServiceBLL()
        {
            // Every data call in this class goes through this one DAO instance.
            dao = ExtraServiceSqlMapDao.Instance;
        }
        public static ExtraServiceBLL Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists. The inner check stops a
                // thread that waited on the lock from building a second instance after another
                // thread already built one.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new ExtraServiceBLL();
                        }
                    }
                }
                return instance;
            }
        }
        /// <summary>
        /// 获取数据库中附加子服务信息最大条数
        /// </summary>
        /// <returns>最大条数</returns>
        public int GetMaxCounts()
        {
            try
            {
                int list = dao.GetMaxCounts();
                return list;
            }
            catch
            {
                // The bare throw rethrows with the original stack trace, so callers see the DAO's
                // exception as it was raised. The same pattern repeats in the methods below.
                throw;
            }
        }

        /// <summary>
        /// 获取数据库中所有附加子服务信息
        /// </summary>
        /// <returns>所有附加子服务信息</returns>
        public IList<ExtraService> GetList()
        {
            try
            {
                IList<ExtraService> list = dao.GetList();
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 获取数据库中顶部几条附加子服务信息
        /// </summary>
        /// <param name="TopCounts">几条</param>
        /// <param name="extraservice">附加子服务信息实体</param>
        /// <returns>顶部几条附加子服务信息</returns>
        private IList<ExtraService> GetListByParameters(object TopCounts, ExtraService extraservice)
        {
            try
            {
                // The map is the parameter object for the DAO query, and only the TopCounts key is
                // set here, so the entity argument is not read.
                Hashtable ht = new Hashtable();
                ht.Add("TopCounts", TopCounts);
                IList<ExtraService> list = dao.GetListByParameters(ht);
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据附加子服务编号获取详细内容
        /// </summary>
        /// <param name="extraid">附加子服务编号</param>
        /// <returns>附加子服务详细</returns>
        public ExtraService GetDetail(string extraid)
        {
            try
            {
                return dao.GetDetail(extraid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 添加附加子服务
        /// </summary>
        /// <param name="extraservice">附加子服务实体</param>
        public object Add(ExtraService extraservice)
        {
            try
            {
                return dao.Add(extraservice);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 修改附加子服务
        /// </summary>
        /// <param name="extraservice">附加子服务实体</param>
        public int Update(ExtraService extraservice)
        {
            try
            {
                return dao.Update(extraservice);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据附加子服务编号删除附加子服务
        /// </summary>
        /// <param name="extraid">附加子服务编号</param>
        public int Delete(string extraid)
        {
            try
            {
                return dao.Delete(extraid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据附加子服务实体删除附加子服务
        /// </summary>
        /// <param name="extraservice">附加子服务实体</param>
        public int Delete(ExtraService extraservice)
        {
            try
            {
                return dao.Delete(extraservice);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 添加附加子服务
        /// </summary>
        /// <param name="service">附加子服务</param>
        public bool AddExtraService(ExtraService service)
        {
            try
            {
                // The duplicate test is delegated to the DAO with the whole entity, so the DAO
                // decides what counts as a match. On a match nothing is written and false is
                // returned.
                if (!isExists(service))
                {
                    // The key is generated here, so any ExtraID the caller set is overwritten.
                    service.ExtraID = Guid.NewGuid().ToString();
                    service.State = (int)mellerexState.Active;
                    service.IsDel = (int)mellerexDel.NoDel;
                    // Each DateTime.Now call reads the clock separately, so the four timestamps
                    // can differ by a few ticks.
                    service.CreateDate = DateTime.Now;
                    service.UpdateDate = DateTime.Now;
                    service.BeginDate = DateTime.Now;
                    service.EndDate = DateTime.Now;
                    // The value returned by Add is discarded. True only means that the insert ran
                    // without throwing.
                    Add(service);
                    return true;
                }
                else
                {
                    
                    return false;
                }
            }
            catch(Exception)
            {
                throw;
            }
            
        }

        /// <summary>
        /// 判断附加子服务信息是否存在
        /// </summary>
        /// <param name="service">附加子服务信息实体</param>
        private bool isExists(ExtraService service)
        {
            try
            {
                return dao.isExists(service);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public IList<ExtraService> GetDetailByServiceID(string serviceid)
        {
            try
            {
                // Only active, not-deleted extra services of the given service are asked for. The
                // keys are lower case, unlike the TopCounts key used by the private helper.
                Hashtable ht = new Hashtable();
                ht.Add("serviceID",serviceid);
                ht.Add("state",(int)mellerexState.Active);
                ht.Add("isDel",(int)mellerexDel.NoDel);
                return dao.GetListByParameters(ht);
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Inserts a record and reads it back inside one SqlMap transaction. It then calls
        /// int.Parse on the non-numeric text "ss", which throws FormatException every time, so
        /// control always reaches the catch block and CommitTransaction is never called.
        /// </summary>
        public void Test()
        {
            string extraID = Guid.NewGuid().ToString();
            PELNODEX.Model.ExtraService m1;
            PELNODEX.Model.ExtraService m2;
            int price;
            try
            {
                SqlMap.BeginTransaction();

                m1 = new PELNODEX.Model.ExtraService();

                m1.ExtraID = extraID;
                m1.State = (int)mellerexState.Active;
                m1.IsDel = (int)mellerexDel.NoDel;
                m1.CreateDate = DateTime.Now;
                m1.UpdateDate = DateTime.Now;
                m1.BeginDate = DateTime.Now;
                m1.EndDate = DateTime.Now;

                m1.ServiceID = "test";
                m1.Title = "test";
                m1.Price = 110;
                this.Add(m1);

                m2 = this.GetDetail(extraID);
                price = int.Parse("ss");

                SqlMap.CommitTransaction();
            }
            catch (Exception)
            {
                // The transaction is rolled back before the same key is read again. m2 is only
                // assigned and is not returned.
                SqlMap.RollBackTransaction();
                m2 = this.GetDetail(extraID);
            }
        }
    }
   
}
