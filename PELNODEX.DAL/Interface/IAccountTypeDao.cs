using PELNODEX.Model;
using System.Collections.Generic;
namespace PELNODEX.DAL.Interface
{
    /// <summary>
    /// 描述:AccountTypeDao 数据访问接口.
    /// </summary>	
    public interface IAccountTypeDao
    {
        /// <summary>
        /// 获取总记录条数
        /// </summary>
        /// <returns></returns>
        int GetMaxCounts();

        /// <summary>
        /// 获取该表所有记录
        /// </summary>
        /// <returns>AccountType entity</returns>
        IList<AccountType> GetList();

        /// <summary>
        /// 获取一个AccountType实例对象
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        IList<AccountType> GetListByParameters(object objParameters);

        /// <summary>
        /// 获取AccountType实例对象
        /// </summary>
        /// <param name="accounttypeid">accounttypeid</param>
        /// <returns>AccountType实体对象</returns>
        AccountType GetDetail(string accounttypeid);

        /// <summary>
        /// 新增一个新的AccountType实体
        /// </summary>
        /// <param name="accounttype">accounttype</param>
        /// <returns>新行记录标识</returns>
        object Add(AccountType accounttype);

        /// <summary>
        /// 更新AccountType实例
        /// </summary>
        /// <param name="accounttype">accounttype</param>
        /// <returns>影响记录行数</returns>
        int Update(AccountType accounttype);

        /// <summary>
        /// 删除AccountType实例
        /// </summary>
        /// <param name="accounttypeid">accounttypeid</param>
        /// <returns>影响记录行数</returns>
        int Delete(string accounttypeid);

        /// <summary>
        /// 删除AccountType实例
        /// </summary>
        /// <param name="accounttype">AccountType实例对象</param>
        /// <returns>影响记录行数</returns>
        int Delete(AccountType accounttype);

        /// <summary>
        /// 获取佣金舰队信息
        /// </summary>
        /// <returns></returns>
        IList<AccountType> GetAccountTypeList(object objParameters);
    }
}
