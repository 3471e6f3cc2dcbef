/*
 * Singleton business facade over the FailedLogins DAO, keyed by IP address. It has two
 * read-modify-write helpers that UserInfoBLL.FaildLoginLog uses to count failed logins per IP.
 * AddFailedLoginCount raises an existing row's ErrorCount, and AddOrResetFailedLoginRecord starts
 * a fresh count of 1 stamped with the current time, inserting the row when none exists. Both read
 * the row through GetDetail and write it back through Update or Add, as two separate DAO calls.
 * The other methods pass straight through to the DAO and rethrow its exceptions unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PELNODEX.Model;
using PELNODEX.DAL;
using PELNODEX.DAL.Interface;
using IBatisNet.DataAccess;

namespace PELNODEX.BLL
{
    /// <summary>
    /// FailedLogins业务逻辑
    /// </summary>
    public class FailedLoginsBLL
    {

        /// <summary>
        /// DaoManager
        /// </summary>
        private IDaoManager daoManager = ServiceConfig.Instance.DaoManager;

        /// <summary>
        /// 数据库访问接口
        /// </summary>
        private IFailedLoginsDao dao = null;

        /// <summary>
        /// 构造方法
        /// </summary>
        private FailedLoginsBLL()
        {
            // The shared DAO singleton is bound here, and this class has only one instance.
            dao = DAL.Dao.FailedLoginsSqlMapDao.Instance;
        }

        private static FailedLoginsBLL instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// 实例
        /// </summary>
        public static FailedLoginsBLL Instance
        {
            get
            {
                // Double-checked locking under syncRoot, so concurrent first calls create a single
                // instance.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new FailedLoginsBLL();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// 取数据库记录集总数
        /// </summary>
        /// <returns>数据库记录集总数</returns>
        public int GetMaxCounts()
        {
            try
            {
                int result = dao.GetMaxCounts();
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 取数据库记录列表，全表查询
        /// </summary>
        /// <returns>数据库记录列表</returns>
        public IList<FailedLogins> GetList()
        {
            try
            {
                IList<FailedLogins> result = dao.GetList();
                return result;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 条件查询
        /// </summary>
        /// <param name="TopCounts">返回行数</param>
        /// <param name="failedlogins">业务实体</param>
        /// <returns>数据库记录</returns>
        private IList<FailedLogins> GetListByParameters(object TopCounts, FailedLogins failedlogins)
        {
            try
            {
                Hashtable hashtable = new Hashtable();
                // Only the row limit goes into the map, under the key TopCounts.
                hashtable.Add("TopCounts", TopCounts);
                IList<FailedLogins> result = dao.GetListByParameters(hashtable);
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据主键查找数据库记录
        /// </summary>
        /// <param name="ipaddress">主键</param>
        /// <returns>业务实体</returns>
        public FailedLogins GetDetail(string ipaddress)
        {
            try
            {
                // The IP address string is the primary key. The helpers below treat a null result
                // as "no record for this IP".
                return dao.GetDetail(ipaddress);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 添加新记录
        /// </summary>
        /// <param name="failedlogins">业务实体</param>
        /// <returns>主键</returns>
        public object Add(FailedLogins failedlogins)
        {
            try
            {
                return dao.Add(failedlogins);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="failedlogins">业务实体</param>
        /// <returns>影响行数</returns>
        public int Update(FailedLogins failedlogins)
        {
            try
            {
                return dao.Update(failedlogins);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据主键删除记录
        /// </summary>
        /// <param name="ipaddress">主键</param>
        /// <returns>影响行数</returns>
        public int Delete(string ipaddress)
        {
            try
            {
                return dao.Delete(ipaddress);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="failedlogins">业务实体</param>
        /// <returns>影响行数</returns>
        public int Delete(FailedLogins failedlogins)
        {
            try
            {
                return dao.Delete(failedlogins);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 增加密码错误次数
        /// </summary>
        /// <param name="ip">IP地址</param>
        /// <returns>影响行数，无此IP纪录时为-1</returns>
        public int AddFailedLoginCount(string ip)
        {
            try
            {
                // Reads the current row first. The increment is done in memory and written back
                // with Update.
                FailedLogins log = GetDetail(ip);
                if (log != null)
                {
                    // LastUpdate is left unchanged, so FaildLoginLog's 15-minute window keeps
                    // counting from the last reset, not from this failure. Example: after a reset
                    // at time T, failures at T+5 and T+10 both raise the count, and a check at
                    // T+16 starts over.
                    log.ErrorCount += 1;
                    return Update(log);
                }
                else
                {
                    // -1 cannot come from Update, so it tells the caller there was no row to
                    // increment.
                    return -1;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 重置密码错误次数，如无此IP纪录增加至数据库
        /// </summary>
        /// <param name="ip">IP地址</param>
        public void AddOrResetFailedLoginRecord(string ip)
        {
            try
            {
                FailedLogins log = GetDetail(ip);
                if (log != null)
                {
                    // An existing row is reused: the count goes back to 1 and the window restarts
                    // from now.
                    log.ErrorCount = 1;
                    log.LastUpdate = DateTime.Now;
                    Update(log);
                }
                else
                {
                    // There is no row for this IP yet, so one is inserted with the same starting
                    // values.
                    log = new FailedLogins();
                    log.IpAddress = ip;
                    log.ErrorCount = 1;
                    log.LastUpdate = DateTime.Now;
                    Add(log);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            
        }
    }
}
