/*
 * Declares data access for shared works: detail, list, filtered list, add, update, delete by id
 * and paging.
 */
using System.Collections.Generic;
using PELNODEX.Model;

namespace PELNODEX.DAL.Interface
{
    public interface IWorksShareDao
    {
        WorksShare GetDetail(string shareid);
        IList<WorksShare> GetList();
        IList<WorksShare> GetListByParams(object objParameters);
        object Add(WorksShare worksshare);
        int Update(WorksShare worksshare);
        int Delete(string shareid);
        /// <summary>
        /// Paging is driven by a NetPager; this interface declares no GetMaxCounts.
        /// </summary>
        IList<WorksShare> GetPagedShare(NetPager pager);
    }
}
