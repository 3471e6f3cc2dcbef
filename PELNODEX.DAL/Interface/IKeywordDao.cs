using System.Collections.Generic;
using PELNODEX.Model;
using System.Collections;

namespace PELNODEX.DAL.Interface
{
    /// <summary>
    /// 描述:KeywordDao 数据访问接口.
    /// </summary>	
    public interface IKeywordDao
    {
        /// <summary>
        /// 获取总记录条数
        /// </summary>
        /// <returns></returns>
        int GetMaxCounts();

        /// <summary>
        /// 获取该表所有记录
        /// </summary>
        /// <returns>Keyword entity</returns>
        IList<Keyword> GetList();

        /// <summary>
        /// 获取Keyword列表
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        IList<Keyword> GetListByParameters(object objParameters);
        
        /// <summary>
        /// 取key word实例对象
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns>Keyword实体对象</returns>
        Keyword GetDetail(Keyword keyword);

        /// <summary>
        /// 新增一个新的Keyword实体
        /// </summary>
        /// <param name="keyword">keyword</param>
        /// <returns>新行记录标识</returns>
        object Add(Keyword keyword);

        /// <summary>
        /// 更新Keyword实例
        /// </summary>
        /// <param name="keyword">keyword</param>
        /// <returns>影响记录行数</returns>
        int Update(Keyword keyword);

        /// <summary>
        /// 删除Keyword实例
        /// </summary>
        /// <param name="keyid">keyid</param>
        /// <returns>影响记录行数</returns>
        int Delete(string keyid);

        /// <summary>
        /// 删除Keyword实例
        /// </summary>
        /// <param name="keyword">Keyword实例对象</param>
        /// <returns>影响记录行数</returns>
        int Delete(Keyword keyword);

        /// <summary>
        /// 取热门搜索关键字列表
        /// </summary>
        /// <param name="ht"></param>
        /// <returns></returns>
        IList<string> GetHotKey(Hashtable ht);
    }
}
