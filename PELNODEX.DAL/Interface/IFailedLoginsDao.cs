using System.Collections.Generic;
using PELNODEX.Model;

namespace PELNODEX.DAL.Interface
{
    /// <summary>
    /// 描述:FailedLoginsDao 数据访问接口.
    /// </summary>	
    public interface IFailedLoginsDao
    {
        /// <summary>
        /// 获取总记录条数
        /// </summary>
        /// <returns></returns>
        int GetMaxCounts();

        /// <summary>
        /// 获取该表所有记录
        /// </summary>
        /// <returns>FailedLogins  Entity</returns>
        IList<FailedLogins> GetList();

        /// <summary>
        /// 获取一个FailedLogins实例对象
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        IList<FailedLogins> GetListByParameters(object objParameters);

        /// <summary>
        /// 获取FailedLogins实例
        /// </summary>
        /// <param name="ipaddress">ipaddress</param>
        /// <returns>FailedLogins Instance</returns>
        FailedLogins GetDetail(string ipaddress);

        /// <summary>
        /// 新增一个新的FailedLogins实体
        /// </summary>
        /// <param name="failedlogins">failedlogins</param>
        /// <returns>新行记录标识</returns>
        object Add(FailedLogins failedlogins);

        /// <summary>
        /// 更新FailedLogins实例
        /// </summary>
        /// <param name="failedlogins">failedlogins</param>
        /// <returns>影响记录行数</returns>
        int Update(FailedLogins failedlogins);

        /// <summary>
        /// 删除FailedLogins实例
        /// </summary>
        /// <param name="ipaddress">ipaddress</param>
        /// <returns>影响记录行数</returns>
        int Delete(string ipaddress);

        /// <summary>
        /// 删除FailedLogins实例
        /// </summary>
        /// <param name="failedlogins">FailedLogins实例对象</param>
        /// <returns>影响记录行数</returns>
        int Delete(FailedLogins failedlogins);
    }
}
