/*
 * Declares data access for a user's service language fields, with standard CRUD members.
 */
using System.Collections.Generic;
using PELNODEX.Model;
namespace PELNODEX.DAL.Interface
{
    //用户服务语言领域表 IUserFieldDao接口
    public interface IUserFieldDao
    {
        int GetMaxCounts();
        IList<UserField> GetList();
        IList<UserField> GetListByParameters(object objParameters);
        UserField GetDetail(string fieldid);
        /// <summary>
        /// GetDetail is overloaded to look up by id string or by a UserField instance.
        /// </summary>
        UserField GetDetail(UserField userField);
        object Add(UserField userfield);
        int Update(UserField userfield);
        int Delete(string fieldid);
        int Delete(UserField userfield);
    }
}
