/*
 * Declares data access for user records. It has standard CRUD members, a lookup by UserInfo, a
 * username-to-id lookup and NetPager-driven paging.
 */
using System.Collections;
using System.Collections.Generic;
using PELNODEX.Model;

namespace PELNODEX.DAL.Interface
{
    //管理员 IUserInfoDao接口
    public interface IUserInfoDao
    {
        int GetMaxCounts();
        IList<UserInfo> GetList();
        IList<UserInfo> GetListByParameters(object objParameters);
        UserInfo GetDetail(UserInfo user);
        object Add(UserInfo userinfo);
        int Update(UserInfo userinfo);
        int Delete(string userid);
        int Delete(UserInfo userinfo);

        /// <summary>
        /// Returns a non-generic IList, unlike the typed lists elsewhere.
        /// </summary>
        IList GetUserByUserInfo(UserInfo userinfo);
        string GetUserIdByUserName(string username);

        /// <summary>
        /// Paging state is passed in a NetPager.
        /// </summary>
        IList<UserInfo> GetPagedList(NetPager pager);
    }
}
