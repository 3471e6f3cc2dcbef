/*
 * Business layer for black-list records: one lazily created shared instance forwards every read
 * and write to the black-list DAO it gets on construction. The only logic it adds is the defaults
 * that Add stamps onto new records. Lookups come in two shapes: by ListID through GetDetail, or by
 * owning user and blocked user through GetDetailByUserID. Both reach the same DAO detail query
 * with a partly filled probe entity. Each try block catches only to rethrow with a bare throw, so
 * DAO exceptions reach the caller unchanged with their original stack trace.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IBatisNet.DataAccess;
using PELNODEX.DAL;
using PELNODEX.DAL.Dao;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using PELNODEX.Common.Enum;

namespace PELNODEX.BLL
{
    /// <summary>
    /// BlackList业务类
    /// </summary>
    public class BlackListBLL
    {
       
        /// <summary>
        /// Set once by the private constructor and then shared by every caller of Instance.
        /// </summary>
        private IBlackListDao dao = null;

        private static BlackListBLL instance = null;

        /// <summary>
        /// Lock object that guards creation of the single instance; it is static so every thread
        /// locks the same object.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// 基础构造函数		
        /// </summary>

        private BlackListBLL()
        {
           
            dao = BlackListSqlMapDao.Instance;
        }

        #region 单件实现
        /// <summary>
        /// 单件实现
        /// </summary>
        /// <value>The instance.</value>
        public static BlackListBLL Instance
        {
            get
            {
                // The outer check lets calls after creation return without taking the lock.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // Checked again under the lock because two threads can both pass the outer
                        // check; only the first to enter creates the instance.
                        if (instance == null)
                        {
                            instance = new BlackListBLL();
                        }
                    }
                }
                return instance;
            }
        }
        #endregion


        /// <summary>
        /// 获取符合条件的总数
        /// </summary>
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
        /// 获取BlackList实体列表
        /// </summary>
        /// <returns>BlackList实体列表</returns>
        public IList<BlackList> GetList()
        {
            try
            {

                IList<BlackList> infolist = dao.GetList();



                return infolist;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 根据参数，获取BlackList实体列表
        /// </summary>
        /// <param name="blacklist">实体对象</param>
        /// <returns>BlackList实体对象列表</returns>
        private IList<BlackList> GetListByParameters(object TopCounts, BlackList blacklist)
        {
            try
            {
                // The DAO receives a Hashtable whose only key is "TopCounts", holding the value
                // passed in.
                Hashtable htTemp = new Hashtable();
                htTemp.Add("TopCounts", TopCounts);
                IList<BlackList> infolist = dao.GetListByParameters(htTemp);

                return infolist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据详细信息，获取BlackList实体
        /// </summary>
        /// <param name="listid">实体对象的主键值</param>
        /// <returns>BlackList实体对象</returns>
        public BlackList GetDetail(string listid)
        {
            try
            {
                // A fresh entity with only ListID set serves as the query probe for the DAO.
                BlackList blacklist = new BlackList();
                blacklist.ListID = listid;
                return dao.GetDetail(blacklist);
            }
            catch
            {
                throw;
            }
        }

      

        /// <summary>
        /// 添加BlackList
        /// </summary>
        /// <param name="blacklist">实体对象</param>
        /// <returns>成功:1,变化的行数;失败:小于等于0的数</returns>
        public object Add(BlackList blacklist)
        {
            try
            {
                

                #region 初始化默认值

                // These defaults overwrite whatever the caller put in the fields, so a new record
                // always starts active and not deleted.
                blacklist.State = (int)mellerexState.Active;

                blacklist.IsDel = (int)mellerexDel.NoDel;

                // Each timestamp reads DateTime.Now separately, so the four values can differ by a
                // few ticks; BeginDate and EndDate start equal to the creation time.
                blacklist.CreateDate = DateTime.Now;

                blacklist.UpdateDate = DateTime.Now;

                blacklist.BeginDate = DateTime.Now;

                blacklist.EndDate = DateTime.Now;
                #endregion

                // Returns whatever the DAO insert returns, typed as object.
                return dao.Add(blacklist);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 更新BlackList
        /// </summary>
        /// <param name="blacklist">实体对象</param>
        /// <returns>成功:1,变化的行数;失败:小于等于0的数</returns>
        public int Update(BlackList blacklist)
        {
            try
            {
                return dao.Update(blacklist);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 删除BlackList
        /// </summary>
        /// <param name="listid">实体对象的主键值</param>
        /// <returns>成功:1,变化的行数;失败:小于等于0的数</returns>
        public int Delete(string listid)
        {
            try
            {
                return dao.Delete(listid);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// 删除BlackList
        /// </summary>
        /// <param name="blacklist">实体对象</param>
        /// <returns>成功:1,变化的行数;失败:小于等于0的数</returns>
        public int Delete(BlackList blacklist)
        {
            try
            {
                return dao.Delete(blacklist);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Looks up the entry in which userid has listed blackuserid by reusing the detail query
        /// with a probe that leaves ListID unset; which fields that query matches on is set by its
        /// DAO mapping.
        /// </summary>
        public BlackList GetDetailByUserID(string userid, string blackuserid)
        {
            BlackList blackObj = new BlackList();
            blackObj.UserID = userid;
            blackObj.BlackUser = blackuserid;
            return dao.GetDetail(blackObj);
        }
    }
}
