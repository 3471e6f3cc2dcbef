/*
 * Declares data access for withdrawal history. It has standard CRUD members, a per-user total
 * withdrawn returned as decimal and a per-user list.
 */
using System.Collections.Generic;
using PELNODEX.Model;

namespace PELNODEX.DAL.Interface
{
    //提现历史表 IWithDrawLogDao接口
    public interface IWithDrawLogDao
    {
        int GetMaxCounts();
        IList<WithDrawLog> GetList();
        IList<WithDrawLog> GetListByParameters(object objParameters);
        WithDrawLog GetDetail(string withdrawlogid);
        object Add(WithDrawLog withdrawlog);
        int Update(WithDrawLog withdrawlog);
        int Delete(string withdrawlogid);
        /// <summary>
        /// Delete is overloaded by id string or by WithDrawLog.
        /// </summary>
        int Delete(WithDrawLog withdrawlog);
        /// <summary>
        /// 获取指定用户已经提现总额
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        decimal GetTotalAmountByUserId(object objParameters);


        /// <summary>
        /// Takes the user id as a plain string, while the total-amount query takes an untyped
        /// parameter object.
        /// </summary>
        IList<WithDrawLog> GetWithDrawListByUserId(string userId);
    }
}
