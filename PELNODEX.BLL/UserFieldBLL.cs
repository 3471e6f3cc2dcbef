/*
 * Business layer for per-user field records, held as a lazily created singleton around its DAO.
 * Add is the one method with rules of its own: it resets five text fields to empty, stamps all
 * dates with the current time and marks the record active and not deleted before the insert.
 * SecondStepOfRegister is only a call to Add. Lookups go by record id or, through a probe object,
 * by user id. The other methods forward to the DAO and rethrow exceptions unchanged.
 */
using System;
using System.Collections.Generic;
using IBatisNet.DataAccess;
using PELNODEX.DAL;
using PELNODEX.Model;
using System.Collections;
using PELNODEX.Common.Enum;
namespace PELNODEX.BLL
{
    public class UserFieldBLL
    {
        //得到一个对象实体
        private IDaoManager daoManager = ServiceConfig.Instance.DaoManager;
        /// <summary>
        /// Assigned by the private constructor; every lookup, insert, update and delete here goes
        /// through it.
        /// </summary>
        PELNODEX.DAL.Interface.IUserFieldDao dao = null;
        #region 构造函数
        private UserFieldBLL()
        {
            dao = PELNODEX.DAL.Dao.UserFieldSqlMapDao.Instance;
        }
        #endregion
        #region 单例模式
        //静态实例
        private static UserFieldBLL instance = null;
        //静态只读实例，用于lock
        private static readonly object syncRoot = new object();
        /// <summary>
        ///获取业务逻辑层唯一的实例
        /// </summary>
        public static UserFieldBLL Instance
        {
            get
            {
                // Lazy creation guarded twice: outside the lock for speed after startup, inside it
                // so only one thread constructs the instance.
                if (instance == null)//第一重检查
                {
                    lock (syncRoot)
                    {
                        if (instance == null)//第二重检查
                        {
                            instance = new UserFieldBLL();
                        }
                    }
                }
                return instance;
            }
        }
        #endregion

        /// <summary>
        /// 得到本系统的总词条数
        /// </summary>
        public int GetMaxCounts()
        {
            try
            {
                int iMaxRow = dao.GetMaxCounts();
                return iMaxRow;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据过滤条件取得词条的前几行
        /// 如果过滤条件类和总行数均为空则返回整个表
        /// </summary>
        public IList<UserField> GetList()
        {
            try
            {
                IList<UserField> list = dao.GetList();
                return list;
            }
            catch
            {
                throw;
            }
        }

        private IList<UserField> GetListByParameters(Object TopCounts, UserField userfield)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("TopCounts", TopCounts);
                IList<UserField> list = dao.GetListByParameters(ht);
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 返回一个用键值为关键字的对象
        /// 键值字段是主关键字
        /// 因此只可能有一条记录
        /// </summary>
        public UserField GetDetail(string fieldid)
        {
            try
            {
                UserField detail = dao.GetDetail(fieldid);
                return detail;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a probe with only UserID set and passes it to the object overload of the DAO's
        /// GetDetail. GetDetail above passes the id string instead.
        /// </summary>
        public UserField GetDetailByUserID(string userID)
        {
            try
            {
                UserField userfield = new UserField();
                userfield.UserID = userID;
                return dao.GetDetail(userfield);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 用户资料填写
        /// </summary>
        /// <param name="userfield"></param>
        /// <returns></returns>
        public object SecondStepOfRegister(UserField userfield)
        {
            try
            {
                // All registration data goes through Add, so the five fields Add clears are stored
                // empty whatever the caller supplied.
                return Add(userfield);
            }
            catch (Exception)
            {
                throw;
            }

        }

        public object Add(UserField userfield)
        {
            try
            {
                // These five fields are overwritten with empty strings on every insert, so values
                // set by the caller are discarded and must be set later, for example through
                // Update.
                userfield.Industry = "";
                userfield.Income = "";
                userfield.Hobby = "";
                userfield.Marrige = "";
                userfield.Education = "";

                // Create, update, begin and end dates all get the current time; each DateTime.Now
                // call is separate, so the values can differ slightly.
                userfield.CreateDate = DateTime.Now;
                userfield.UpdateDate = DateTime.Now;
                userfield.BeginDate = DateTime.Now;
                userfield.EndDate = DateTime.Now;

                userfield.State = (int)mellerexState.Active;
                userfield.IsDel = (int)mellerexDel.NoDel;

                // Returns the DAO's insert result unchanged; no id is assigned in this method.
                return dao.Add(userfield);
            }
            catch
            {
                throw;
            }
        }

        public int Update(UserField userfield)
        {
            try
            {
                int iRow = dao.Update(userfield);
                return iRow;
            }
            catch
            {
                throw;
            }
        }

        public int Delete(string fieldid)
        {
            try
            {

                int iRow = dao.Delete(fieldid);
                return iRow;
            }
            catch
            {
                throw;
            }
        }

        public int Delete(UserField userfield)
        {
            try
            {

                int iRow = dao.Delete(userfield);
                return iRow;
            }
            catch
            {
                throw;
            }
        }
    }
}
