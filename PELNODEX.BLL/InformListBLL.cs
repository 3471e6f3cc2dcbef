/*
 * Business layer for InformList records: a lazily created singleton whose public methods each
 * forward one call to the InformList DAO and rethrow any exception unchanged. It sets no ids,
 * states, flags or dates itself. GetPagedList runs whatever NetPager the caller has built.
 */
using System;
using System.Collections.Generic;
using IBatisNet.DataAccess;
using PELNODEX.DAL;
using PELNODEX.Model;
using System.Collections;

namespace PELNODEX.BLL
{
	public class InformListBLL
	{
		//得到一个对象实体
		private IDaoManager daoManager = ServiceConfig.Instance.DaoManager;
	    /// <summary>
	    /// Assigned by the private constructor from the DAO's Instance property, and used by every
	    /// method below.
	    /// </summary>
	    PELNODEX.DAL.Interface.IInformListDao dao = null;
		#region 构造函数
        private InformListBLL()
		{
            dao = PELNODEX.DAL.Dao.InformListSqlMapDao.Instance;
        }
        #endregion
        #region 单例模式
		//静态实例
		private static InformListBLL instance = null;
		//静态只读实例，用于lock
		private static readonly object syncRoot = new object();
        /// <summary>
		///获取业务逻辑层唯一的实例
        /// </summary>
        public static InformListBLL Instance
        {
			get
			{
				// Double-checked creation: the outer test avoids taking the lock on later calls,
				// and the inner test under the lock lets only the first thread construct the
				// instance.
				if(instance == null)//第一重检查
				{
                    lock (syncRoot)
                    {
						if(instance == null)//第二重检查
						{
                            instance = new InformListBLL();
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
        public IList<InformList> GetList()
        {
	        try
	        {
                IList<InformList> list = dao.GetList();
	            return list;
	        }
	        catch
	        {
		        throw;
	        }
        }

        private IList<InformList> GetListByParameters(Object TopCounts, InformList informlist)
        {
	        try
	        {
                Hashtable ht = new Hashtable();
                ht.Add("TopCounts",TopCounts);
                IList<InformList> list = dao.GetListByParameters(ht);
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
        public  InformList GetDetail(string listid)
        {
	        try
	        {
		        InformList detail = dao.GetDetail(listid);
                return detail;
	        }
	        catch
	        {
		        throw;
	        }
        }

        /// <summary>
        /// Returns whatever the DAO's Add returns, typed as object, without assigning an id or
        /// defaults first.
        /// </summary>
        public  object Add(InformList informlist)
        {
	        try
	        {
                return dao.Add(informlist);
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
                int iRow = dao.Update(informlist);
	            return iRow;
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
                
		        int iRow = dao.Delete(listid);
                return iRow;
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
                
                int iRow = dao.Delete(informlist);
                return iRow;
	        }
	        catch
	        {
		        throw;
	        }
        }

        /// <summary>
        /// Paging, filter and sort come entirely from the caller's NetPager. Unlike
        /// ContactListBLL.GetPagedList, no where clause is built here and no count is copied out;
        /// any total the pager holds afterwards stays on the caller's object.
        /// </summary>
        public IList<InformList> GetPagedList(NetPager pager)
        {
            try
            {
                return dao.GetPagedList(pager);
            }
            catch
            {
                throw;
            }
        }
    }
}
