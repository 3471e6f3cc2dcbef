using System.Collections;
using System.Collections.Generic;
using PELNODEX.Model;

namespace PELNODEX.DAL.Interface
{
    /// <summary>
    /// 描述:BaseDataDao 数据访问接口.
    /// </summary>	
    public interface IBaseDataDao
    {
        /// <summary>
        /// 获取总记录条数
        /// </summary>
        /// <returns></returns>
        int GetMaxCounts();

        /// <summary>
        /// 获取该表所有记录
        /// </summary>
        /// <returns>BaseData entity</returns>
        IList<BaseData> GetList();

        /// <summary>
        /// 获取BaseData实例对象
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns>BaseData实体对象</returns>
        IList<BaseData> GetListByDataID(object objParameters);

        /// <summary>
        /// 获取BaseData实例对象
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        IList<BaseData> GetListByParameters(object objParameters);

        /// <summary>
        /// 取数据字典明细
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        BaseData GetDetail(BaseData data);

        /// <summary>
        /// 新增一个新的BaseData实体
        /// </summary>
        /// <param name="basedata">basedata</param>
        /// <returns>新行记录标识</returns>
        object Add(BaseData basedata);
        
        /// <summary>
        /// 更新BaseData实例
        /// </summary>
        /// <param name="basedata">basedata</param>
        /// <returns>影响记录行数</returns>
        int Update(BaseData basedata);

        /// <summary>
        /// 删除BaseData实例
        /// </summary>
        /// <param name="dataid">dataid</param>
        /// <returns>影响记录行数</returns>
        int Delete(string dataid);

        /// <summary>
        /// 删除BaseData实例
        /// </summary>
        /// <param name="basedata">BaseData实例对象</param>
        /// <returns>影响记录行数</returns>
        int Delete(BaseData basedata);

        /// <summary>
        /// 取订单配置所有结果码
        /// </summary>
        /// <returns></returns>
        ArrayList GetKeyList();
    }
}
