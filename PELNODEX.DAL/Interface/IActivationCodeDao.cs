using System.Collections.Generic;
using PELNODEX.Model;

namespace PELNODEX.DAL.Interface
{
    /// <summary>
    /// 描述:ActivationCodeDao 数据访问接口.
    /// </summary>	
    public interface IActivationCodeDao
    {
        /// <summary>
        /// 获取总记录条数
        /// </summary>
        /// <returns></returns>
        int GetMaxCounts();

        /// <summary>
        /// 获取该表所有记录
        /// </summary>
        /// <returns>ActivationCode Entity</returns>
        IList<ActivationCode> GetList();

        /// <summary>
        /// 
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        IList<ActivationCode> GetListByParameters(object objParameters);

        /// <summary>
        /// 获取发放活动码详细信息
        /// </summary>
        /// <param name="acid">acid</param>
        /// <returns>ActivationCode Instance</returns>
        ActivationCode GetDetail(string acid);

        /// <summary>
        /// 获取发放活动码详细信息
        /// </summary>
        /// <param name="code">code</param>
        /// <returns>ActivationCode Instance</returns>
        ActivationCode GetDetail(ActivationCode code);

        /// <summary>
        /// 新增一个新的ActivationCode实体
        /// </summary>
        /// <param name="activationcode">activationcode</param>
        /// <returns>新行记录标识</returns>
        object Add(ActivationCode activationcode);

        /// <summary>
        /// 更新ActivationCode实例
        /// </summary>
        /// <param name="activationcode">activationcode</param>
        /// <returns>影响记录行数</returns>
        int Update(ActivationCode activationcode);

        /// <summary>
        /// 删除ActivationCode实例
        /// </summary>
        /// <param name="acid">acid</param>
        /// <returns>影响记录行数</returns>
        int Delete(string acid);

        /// <summary>
        /// 删除ActivationCode实例
        /// </summary>
        /// <param name="activationcode">ActivationCode实例对象</param>
        /// <returns>影响记录行数</returns>
        int Delete(ActivationCode activationcode);
    }
}
