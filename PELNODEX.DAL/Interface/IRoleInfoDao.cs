/*
 * Declares data access for roles: counting, listing, filtered listing, detail, add, update and
 * delete.
 */
using System.Collections.Generic;
using PELNODEX.Model;
namespace PELNODEX.DAL.Interface
{
    public interface IRoleInfoDao
    {
        int GetMaxCounts();
        IList<RoleInfo> GetList();
        IList<RoleInfo> GetListByParameters(object objParameters);
        /// <summary>
        /// Detail takes a RoleInfo instead of an id string.
        /// </summary>
        RoleInfo GetDetail(RoleInfo role);
        object Add(RoleInfo roleinfo);
        int Update(RoleInfo roleinfo);
        int Delete(string roleid);
        int Delete(RoleInfo roleinfo);
    }
}
