/*
 * Declares data access for request records, with standard CRUD members and a paged listing.
 */
using System.Collections.Generic;
using PELNODEX.Model;
namespace PELNODEX.DAL.Interface
{
    public interface IRequestInfoDao
    {
        int GetMaxCounts();
        IList<RequestInfo> GetList();
        /// <summary>
        /// Filtered listing is named SelectListOfConditions here, not GetListByParameters as in the
        /// other DAO interfaces.
        /// </summary>
        IList<RequestInfo> SelectListOfConditions(object objParameters);
        RequestInfo GetDetail(string requestid);
        object Add(RequestInfo requestinfo);
        int Update(RequestInfo requestinfo);
        int Delete(string requestid);
        int Delete(RequestInfo requestinfo);
        /// <summary>
        /// 获得需求列表
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        IList<RequestInfo> GetRequestInfoListPage(object objParameters);
    }
}
