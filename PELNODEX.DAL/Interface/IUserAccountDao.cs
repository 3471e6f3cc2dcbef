/*
 * Declares data access for user accounts, with standard CRUD members and a single-account lookup
 * by condition.
 */
using System.Collections.Generic;
using PELNODEX.Model;
namespace PELNODEX.DAL.Interface
{
    //用户账户表 IUserAccountDao接口
    public interface IUserAccountDao
    {
        int GetMaxCounts();
        IList<UserAccount> GetList();
        IList<UserAccount> GetListByParameters(object objParameters);
        UserAccount GetDetail(string useraccountid);
        object Add(UserAccount useraccount);
        int Update(UserAccount useraccount);
        int Delete(string useraccountid);
        int Delete(UserAccount useraccount);
        /// <summary>
        /// Returns one UserAccount from an untyped condition object.
        /// </summary>
        UserAccount GetUsrAccountByCondition(object objParameters);
    }
}
