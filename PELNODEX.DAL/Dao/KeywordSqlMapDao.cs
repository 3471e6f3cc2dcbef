using System;
using System.Collections;
using System.Collections.Generic;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// Keyword数据源访问类
    /// </summary>
    public class KeywordSqlMapDao : BaseSqlMapDao, IKeywordDao
    {
        private KeywordSqlMapDao() { }

        private static IKeywordDao instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// 单件实例
        /// </summary>
        public static IKeywordDao Instance
        {
            get
            {
                if (instance == null)
                    lock (syncRoot)
                        if (instance == null)
                        {
                            instance = new KeywordSqlMapDao();
                        }
                return instance;
            }
        }

        /// <summary>
        /// 取得最大记录数
        /// </summary>
        public int GetMaxCounts()
        {
            try
            {
                return (int)ExecuteQueryForObject("SelectKeywordByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 查找所有Keyword信息
        /// </summary>
        public IList<Keyword> GetList()
        {
            try
            {
                return ExecuteQueryForList<Keyword>("SelectKeyword", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据参数objParameters查找记录
        /// </summary>
        public IList<Keyword> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<Keyword>("SelectKeywordByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 显示一个Keyword实体
        /// </summary>
        public Keyword GetDetail(Keyword keyword)
        {
            try
            {
                return ExecuteQueryForObject<Keyword>("SelectKeyword", keyword);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 新增一个Keyword实体
        /// </summary>
        public object Add(Keyword keyword)
        {
            try
            {
                return ExecuteInsert("InsertKeyword", keyword);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 更新一个Keyword实体
        /// </summary>
        public int Update(Keyword keyword)
        {
            try
            {
                return ExecuteUpdate("UpdateKeyword", keyword);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个Keyword实体
        /// </summary>
        public int Delete(string keyid)
        {
            try
            {
                return ExecuteDelete("DeleteKeyword", keyid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个Keyword实体
        /// </summary>
        public int Delete(Keyword keyword)
        {
            try
            {
                return ExecuteDelete("DeleteKeyword", keyword.KeyID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 热门关键字: 按使用次数排列的关键字内容
        /// </summary>
        public IList<string> GetHotKey(Hashtable ht)
        {
            try
            {
                return ExecuteQueryForList<string>("GetHotKey", ht);
            }
            catch
            {
                throw;
            }
        }
    }
}
