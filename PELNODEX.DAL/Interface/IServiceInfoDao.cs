/*
 * Declares data access for services, with standard CRUD members and several query styles. These
 * include listing by status or by user, and paging, all driven by untyped parameter objects. It
 * also covers per-user rating sums and a title or description search driven by Hashtables.
 */
using System.Collections.Generic;
using PELNODEX.Model;
using System.Collections;

namespace PELNODEX.DAL.Interface
{
    //服务 IServiceInfoDao接口
    public interface IServiceInfoDao
    {
        int GetMaxCounts();
        IList<ServiceInfo> GetList();
        IList<ServiceInfo> GetListByStatus(object objParameters);
        IList<ServiceInfo> GetListByParameters(object objParameters);
        IList<ServiceInfo> GetUserServiceElseByUserId(object objParameters);
        /// <summary>
        /// Detail lookup is keyed by a Hashtable of criteria.
        /// </summary>
        ServiceInfo GetDetail(Hashtable ht);

        object Add(ServiceInfo serviceinfo);
        int Update(ServiceInfo serviceinfo);
        int Delete(string serviceid);
        int Delete(ServiceInfo serviceinfo);
        IList<ServiceInfo> GetServiceInfoListPage(object objParameters);
        IList<ServiceInfo> GetServiceListByUserId(object objParameters);
        /// <summary>
        /// The good-rate and bad-rate sums are taken per user id string and returned as int.
        /// </summary>
        int GetGoodRateSumByUserId(string userId);
        int GetBadRateSumByUserId(string userId);

        IList<ServiceInfo> GetListByTitleOrDesc(Hashtable ht);
    }
}
