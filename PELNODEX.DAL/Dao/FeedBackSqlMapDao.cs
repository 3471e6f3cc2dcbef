/*
 * Manages feedback records through the inherited BaseSqlMapDao helpers and a single lazily created
 * instance returned by Instance. Most methods pass one argument to one helper call and return the
 * result, with counts unboxed to int. GetFeedBackPage is the exception: it runs its statement with
 * a row callback from FeedBackHandler, which fills each feedback's User through a further
 * UserInfoSqlMapDao lookup. It then returns the list the handler built. Errors from the helpers
 * propagate unchanged from every method.
 */
using System;
using System.Collections.Generic;
using PELNODEX.DAL.Interface;
using PELNODEX.DAL.Handler;
using PELNODEX.Model;
using IBatisNet.DataMapper;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// FeedBackDao 的摘要说明。
    /// </summary>
    public class FeedBackSqlMapDao : BaseSqlMapDao, IFeedBackDao
    {
        /// <summary>
        /// Created on the first Instance read and reused afterwards; nothing resets it.
        /// </summary>
        private static FeedBackSqlMapDao instance = null;
        private static object syncRoot = new Object();

        private FeedBackSqlMapDao()
        {
        }

        public static IFeedBackDao Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // Checked again under the lock so that concurrent first callers end up
                        // sharing one object.
                        if (instance == null)
                            instance = new FeedBackSqlMapDao();
                    }
                }
                return instance;
            }
        }

        #region IFeedBackDao 成员
        /// <summary>
        /// 获取FeedBack数量
        /// </summary>
        /// <returns></returns>
        public int GetMaxCounts()
        {
            try
            {
                // The statement must yield a boxed int, because null or a wider number type makes
                // this unboxing cast throw.
                return (int)ExecuteQueryForObject("SelectFeedBackByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取FeedBack集
        /// </summary>
        /// <returns></returns>
        public IList<FeedBack> GetList()
        {
            try
            {
                return ExecuteQueryForList<FeedBack>("SelectFeedBack", null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据 条件参数 获取FeedBack集
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        public IList<FeedBack> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<FeedBack>("SelectFeedBackByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取FeedBack对象
        /// </summary>
        /// <param name="feedbackid"></param>
        /// <returns></returns>
        public FeedBack GetDetail(String feedbackid)
        {
            try
            {
                // Runs the GetList statement with a feedback id in place of null; how that narrows
                // the result is up to the statement.
                return ExecuteQueryForObject<FeedBack>("SelectFeedBack", feedbackid);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 插入FeedBack
        /// </summary>
        /// <param name="feedback"></param>
        /// <returns></returns>
        public object Add(FeedBack feedback)
        {
            try
            {
                return ExecuteInsert("InsertFeedBack", feedback);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 更新FeedBack
        /// </summary>
        /// <param name="feedback"></param>
        /// <returns></returns>
        public int Update(FeedBack feedback)
        {
            try
            {
                return ExecuteUpdate("UpdateFeedBack", feedback);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除FeedBack
        /// </summary>
        /// <param name="feedbackid"></param>
        /// <returns></returns>
        public int Delete(String feedbackid)
        {
            try
            {
                return ExecuteDelete("DeleteFeedBack", feedbackid);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除FeedBack
        /// </summary>
        /// <param name="feedback"></param>
        /// <returns></returns>
        public int Delete(FeedBack feedback)
        {
            try
            {
                // Forwards FeedBackID alone, the same parameter Delete(String) sends; a null
                // feedback throws NullReferenceException.
                return ExecuteDelete("DeleteFeedBack", feedback.FeedBackID);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取评价分页列表
        /// </summary>
        /// <param name="objParamters"></param>
        /// <returns></returns>
        public IList<FeedBack> GetFeedBackPage(object objParamters)
        {
            try
            {
                // A new handler per call gives each page request its own empty list, so rows from
                // earlier calls never carry over.
                FeedBackHandler handler = new FeedBackHandler();
                // The helper does not build the list here. Instead it calls handler.GetFullList
                // once per row, and the handler adds the enriched feedback to its own list, so
                // each row costs one more user query.
                ExecuteWithRowDelegate("GetFeedBackPage", objParamters, handler.GetFullList);
                // The result is the handler's list, not anything returned by the helper; with no
                // rows it is empty rather than null.
                return handler.feedbacklist;
            }
            catch { throw; }
        }
        /// <summary>
        /// 获取服务被评价匿名数量
        /// </summary>
        /// <param name="serviceID"></param>
        /// <returns></returns>
        public int GetFeebBackDistinct(String serviceID)
        {
            try
            {
                // Unboxed to int, so a null or non-int result throws; the service id is the
                // statement's only parameter.
                return (int)ExecuteQueryForObject("SelectFeebBackDistinct", serviceID);
            }
            catch { throw; }
        }
        /// <summary>
        /// 获取服务被评价数量
        /// </summary>
        /// <param name="servcieID"></param>
        /// <returns></returns>
        public int GetFeebBackCount(String servcieID)
        {
            try
            {
                return (int)ExecuteQueryForObject("SelectFeebBackCount", servcieID);
            }
            catch { throw; }
        }
        /// <summary>
        /// 获取买家服务被评价数量
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        public int GetFeebBackCountByUserIdAndOrderId(object objParameters)
        {
            try
            {
                // objParameters must carry whatever user and order values the statement reads;
                // nothing here checks it.
                return (int)ExecuteQueryForObject("SelectFeebBackCountByUserIdAndOrderId", objParameters);
            }
            catch { throw; }
        }
        /// <summary>
        /// 根据订单ID获取订单评价
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public FeedBack GetFeedBackByOrderId(String orderId)
        {
            try
            {
                // The as cast gives null both when the lookup returns null and when the result is
                // not a FeedBack, so callers must check for null.
                return ExecuteQueryForObject("SelectFeedBackByOrderId", orderId) as FeedBack;
            }
            catch { throw; }
        }
        #endregion
    }
}
