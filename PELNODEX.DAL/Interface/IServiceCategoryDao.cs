/*
 * Declares data access for service categories, with standard CRUD members and a string-returning
 * list call.
 */
using System.Collections.Generic;
using PELNODEX.Model;
namespace PELNODEX.DAL.Interface
{
    //服务分类表 IServiceCategoryDao接口
    public interface IServiceCategoryDao
    {
        int GetMaxCounts();
        IList<ServiceCategory> GetList();
        IList<ServiceCategory> GetListByParameters(object objParameters);
        /// <summary>
        /// Detail takes a ServiceCategory, not an id.
        /// </summary>
        ServiceCategory GetDetail(ServiceCategory category);
        object Add(ServiceCategory servicecategory);
        int Update(ServiceCategory servicecategory);
        int Delete(string categoryid);
        int Delete(ServiceCategory servicecategory);

        /// <summary>
        /// Returns a string rather than a typed list.
        /// </summary>
        string GetJsonList();
    }
}
