/*
 * Business layer for GBAD records, held in a single instance that is created when the type is
 * initialized and handed out by GetInstance. Most methods forward one call to the GBAD DAO and
 * rethrow its exceptions unchanged. GetNameByCode adds a lookup by code that returns a fixed text
 * instead of null when no record matches.
 */
using System;
using System.Collections.Generic;
using IBatisNet.DataAccess;
using PELNODEX.DAL;
using PELNODEX.Model;
using System.Collections;

namespace PELNODEX.BLL
{
    //行政区划
    public class GBADBLL
    {
        //得到一个对象实体
        private IDaoManager daoManager = ServiceConfig.Instance.DaoManager;
        PELNODEX.DAL.Interface.IGBADDao dao = null;
        #region 构造函数
        /// <summary>
        /// The static initializer builds the instance when the type is initialized, so GetInstance
        /// needs no lock. An exception in the constructor's DAO call reaches callers wrapped in a
        /// TypeInitializationException.
        /// </summary>
        private static GBADBLL instance = new GBADBLL();
        private GBADBLL()
        {
            dao = PELNODEX.DAL.Dao.GBADSqlMapDao.GetInstance();
        }
        #endregion
        #region 单例模式

        /// <summary>
        /// Returns the one eagerly built instance; unlike the Instance properties of ContactListBLL
        /// and the similar classes, no null check is done here.
        /// </summary>
        public static GBADBLL GetInstance()
        {
            return instance;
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
        public IList<GBAD> GetList()
        {
            try
            {
                IList<GBAD> list = dao.GetList();
                return list;
            }
            catch
            {
                throw;
            }
        }

        private IList<GBAD> GetListByParameters(Object TopCounts, GBAD gbad)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("TopCounts", TopCounts);
                IList<GBAD> list = dao.GetListByParameters(ht);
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
        public GBAD GetDetail(string adid)
        {
            try
            {
                // The id string is passed to the DAO directly, without a probe object.
                GBAD detail = dao.GetDetail(adid);
                return detail;
            }
            catch
            {
                throw;
            }
        }

        public object Add(GBAD gbad)
        {
            try
            {
                return dao.Add(gbad);
            }
            catch
            {
                throw;
            }
        }

        public int Update(GBAD gbad)
        {
            try
            {
                int iRow = dao.Update(gbad);
                return iRow;
            }
            catch
            {
                throw;
            }
        }

        public int Delete(string adid)
        {
            try
            {

                int iRow = dao.Delete(adid);
                return iRow;
            }
            catch
            {
                throw;
            }
        }

        public int Delete(GBAD gbad)
        {
            try
            {

                int iRow = dao.Delete(gbad);
                return iRow;
            }
            catch
            {
                throw;
            }
        }

        public IList<GBAD> GetListByADParentCode(string parentCode)
        {
            try
            {
                return dao.GetListByADParentCode(parentCode);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Looks up one record by code and returns its ADName.
        /// </summary>
        public string GetNameByCode(string code)
        {
            try
            {
                GBAD result = dao.GetDetailByCode(code);
                if (result != null)
                {
                    return result.ADName; 
                }
                // When no record matches the code, this fixed string literal is returned instead
                // of null, so callers get text back for an unknown code.
                return "火星";
            }
            catch (Exception)
            {

                throw;
            }   
        }
    }
}
