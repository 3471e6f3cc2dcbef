/*
 * Handles feedback records for services and orders, mostly by forwarding to the feedback DAO
 * through one lazily created shared instance. Add fills in dates, status fields and an empty
 * reply, stores the feedback, and bumps the rated service's good or bad counter, all inside a
 * transaction on the SqlMap inherited from BaseBLL. UpdateFeedBack also moves the linked order to
 * the CommentCompleted status through OrderInfoBLL. The remaining members are count, lookup and
 * paging queries passed straight to the DAO.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IBatisNet.DataAccess;

using PELNODEX.Common.Enum;
using PELNODEX.Common;
using PELNODEX.Model;

namespace PELNODEX.BLL
{
	/// <summary>
	/// Business Logic Layer ---> FeedBackBLL
	/// </summary>
	public class FeedBackBLL : BaseBLL
	{        
        IDaoManager daoManager = DAL.ServiceConfig.Instance.DaoManager;
        private DAL.Interface.IFeedBackDao dao = null;
        /// <summary>
        /// Stays null until Instance is first read; the double check in the getter makes concurrent
        /// first reads build only one object.
        /// </summary>
        private static FeedBackBLL instance = null;
        private static readonly object syncRoot = new Object();
        private FeedBackBLL()
        {
            dao = DAL.Dao.FeedBackSqlMapDao.Instance ;
        }

        public static FeedBackBLL Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists. The inner check catches
                // a thread that waited on the lock while another thread built the instance.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new FeedBackBLL(); 
                        }
                    }
                }
                return instance;
            }
        }

		/// <summary>
		/// proc_select_FeedBackMaxCounts
		/// 获取数据库表里的最大记录数
		/// </summary>
		public int GetMaxCounts()
		{
			try
			{
				int Result = dao.GetMaxCounts();
				return Result;
			}
			catch
			{
				throw;
			}
		}
		
		/// <summary>
		/// proc_select_FeedBack
		/// 获取FeedBack列表
		/// </summary>
		public IList<FeedBack> GetList()
		{
			try
			{
				IList<FeedBack> Result = dao.GetList();
				return Result;
			}
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// proc_select_FeedBackBy_Parameter
        /// 获取FeedBack列表
        /// </summary>
        /// <param name="TopCounts">条数</param>
        /// <param name="feedback">模型</param>
        /// <returns>IList<FeedBack></returns>
		private IList<FeedBack> GetListByParameters(object TopCounts, FeedBack feedback)
		{
			try
			{
				Hashtable ht=new  Hashtable();
				ht.Add("TopCounts",TopCounts);
				IList<FeedBack> Result = dao.GetListByParameters(ht);
				return Result;
			}
			catch
			{
				throw;
			}
		}
		
		 
		/// <summary>
		/// proc_select_FeedBackById
		/// 获取FeedBack
		/// </summary>
		public FeedBack GetDetail(string feedbackid)
		{
			try
			{
				return dao.GetDetail(feedbackid);
			}
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// proc_insert_FeedBack
        /// 添加FeedBack
        /// </summary>
        public void Add(FeedBack feedback)
        {
            try
            {
                // Opened before the insert so that the rating update below runs in the same SqlMap
                // transaction. The catch rolls the transaction back on any failure and then
                // rethrows.
                SqlMap.BeginTransaction(); 
                // All the dates, including ReplyDate, get the current time, overwriting whatever
                // the caller set. State and IsDel take the integer values of mellerexState.ok and
                // mellerexDel.not.
                feedback.CreateDate = System.DateTime.Now;
                feedback.UpdateDate = System.DateTime.Now;
                feedback.BeginDate = System.DateTime.Now;
                feedback.EndDate = System.DateTime.Now;
                feedback.State = (int)mellerexState.ok;
                feedback.IsDel = (int)mellerexDel.not; 
                feedback.Reply = ""; 
                feedback.ReplyDate = System.DateTime.Now;
                dao.Add(feedback);

                // A missing service is not an error: the feedback is still stored and committed,
                // and only the counters are skipped. Example: IsGood true on a service with
                // GoodRating 4 saves 5; IsGood false raises BadRating instead.
                ServiceInfo service = ServiceInfoBLL.Instance.GetDetail(feedback.ServiceID);
                if (service != null)
                {
                    if (feedback.IsGood)
                    {
                        service.GoodRating = service.GoodRating+1;//说明该评论是好评
                    }
                    else
                    {
                        service.BadRating = service.BadRating+1;//说明该评论是差评
                    } 
                    ServiceInfoBLL.Instance.UpdateServiceInfo(service); 
                }

                SqlMap.CommitTransaction(); 
            }
            catch
            {
                SqlMap.RollBackTransaction();
                throw;
            }
        }

		/// <summary>
		/// proc_update_FeedBack
		/// 修改FeedBack
		/// </summary>
		public int Update(FeedBack feedback)
		{
			try
			{
				return dao.Update(feedback);			
			}
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// 修改FeedBack
        /// </summary>
        /// <returns>rows</returns>
        public int UpdateFeedBack(FeedBack feedback)
        {
            try
            {
                feedback.UpdateDate = DateTime.Now;
                int rows = dao.Update(feedback);
                // The order is only touched when the feedback update changed at least one row. The
                // returned count then becomes the order update's count, so feedback rows 1 and
                // order rows 1 return 1. If the order is not found, the feedback count is
                // returned.
                if (rows > 0)
                {
                    OrderInfo orderInfo = OrderInfoBLL.Instance.GetDetail(feedback.OrderID);
                    if (orderInfo != null)
                    {
                        // Saved through OrderInfoBLL.Update, which also appends this status to the
                        // order's status log and stamps UpdateDate.
                        orderInfo.StatusID = Convert.ToInt32(OrderState.CommentCompleted);
                        rows = OrderInfoBLL.Instance.Update(orderInfo);
                    }
                }
                return rows;
            }
            catch
            {
                throw;
            }
        }
		
		/// <summary>
		/// proc_delete_FeedBack
		/// 根据id删除FeedBack
		/// </summary>
		public int Delete(string feedbackid)
		{
			try
			{
				return dao.Delete(feedbackid);
			}
			catch
			{
				throw;
			}
		}
		
		/// <summary>
		/// proc_delete_FeedBack
		/// 根据Model删除FeedBack
		/// </summary>
		public int Delete(FeedBack feedback)
		{
			try
			{
				return dao.Delete(feedback);
			}
			catch
			{
				throw;
			}
		}
		
		/// <summary>
		/// proc_select_FeedBackBy_Paging
		/// 分页函数
		///根据参数获取FeedBack列表
		/// </summary>
		/// <param name="pageindex">页码</param>
		/// <param name="pagesize">每页多少条</param>
		/// ///<param name="sqlwhere">搜索条件</param>
		/// <param name="orderby">排序</param>
		/// <param name="recordcount">总记录数</param>
		public IList<FeedBack> GetPagedFeedBack(int pageindex, int pagesize, string sqlwhere, string orderby, ref int recordcount)
		{
			try
			{
				// NetPager carries the paging request to the DAO. The table, key and sort type are
				// fixed for feedback, while sqlwhere and orderby are passed through as given.
				NetPager Pager=new NetPager();
				Pager.PageIndex=pageindex;
				Pager.TableName="FeedBack";
				Pager.PrimaryKey="FeedBackID";
				Pager.Where=sqlwhere;
				Pager.Order=orderby;
				Pager.SortType = (int)NetPager.SqlSortType.Multi;
				Pager.PageSize=pagesize;
				IList<FeedBack> Result = dao.GetFeedBackPage(Pager);
				// Read only after GetFeedBackPage returns, so recordcount reflects whatever total
				// the paging call left in the pager.
				recordcount = Pager.TotalCount; 
				return Result;
			}
			catch
			{
				throw;
			}	
		}


        public int GetFeebBackDistinct(string serviceID)
        {
            try
            {
                return dao.GetFeebBackDistinct(serviceID);
            }
            catch
            {
                throw;
            }
        }

        public int GetFeebBackCount(string servcieID)
        {
            try
            {
                return dao.GetFeebBackCount(servcieID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 判断该用户是否已经对此订单定价过
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="orderId">订单ID</param>
        public bool IsComment(string userId, string orderId)
        {
            try
            {
                bool isComment = false;
                // The lookup keys are UserId and OrderID. Any count above zero means feedback
                // exists for that pair; zero means none.
                Hashtable ht = new Hashtable();
                ht.Add("UserId", userId);
                ht.Add("OrderID", orderId);
                int n = dao.GetFeebBackCountByUserIdAndOrderId(ht);
                if (n > 0)
                { isComment = true; }
                return isComment;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据订单编号返回评论信息
        /// </summary>
        /// <param name="orderId">订单ID</param>
        public FeedBack GetFeedBackByOrderId(string orderId)
        {
            try
            {
                return dao.GetFeedBackByOrderId(orderId);
            }
            catch
            {
                throw;
            }
        }
	}
}
