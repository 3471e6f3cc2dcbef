/*
 * Declares data access for service-to-tag relations, with standard CRUD members and a
 * criteria-based Disable.
 */
using System.Collections.Generic;
using PELNODEX.Model;
using System.Collections;
namespace PELNODEX.DAL.Interface
{
    //服务与标签关系表 IServiceKeyRelaDao接口
    public interface IServiceKeyRelaDao
    {
        int GetMaxCounts();
        IList<ServiceKeyRela> GetList();
        IList<ServiceKeyRela> GetListByParameters(object objParameters);
        ServiceKeyRela GetDetail(string relaid);
        object Add(ServiceKeyRela servicekeyrela);
        int Update(ServiceKeyRela servicekeyrela);
        int Delete(string relaid);
        int Delete(ServiceKeyRela servicekeyrela);
        /// <summary>
        /// Disable is separate from the two Delete overloads. It takes Hashtable criteria and
        /// returns an int.
        /// </summary>
        int Disable(Hashtable ht);
    }
}
