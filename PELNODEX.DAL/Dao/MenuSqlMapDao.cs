using System;
using System.Collections;
using System.Collections.Generic;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// Menu数据源访问类
    /// </summary>
    public class MenuSqlMapDao : BaseSqlMapDao, IMenuDao
    {
        private MenuSqlMapDao() { }

        private static IMenuDao instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// 单件实例
        /// </summary>
        public static IMenuDao Instance
        {
            get
            {
                if (instance == null)
                    lock (syncRoot)
                        if (instance == null)
                        {
                            instance = new MenuSqlMapDao();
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
                return (int)ExecuteQueryForObject("SelectMenuByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 查找所有Menu信息
        /// </summary>
        public IList<Menu> GetList()
        {
            try
            {
                return ExecuteQueryForList<Menu>("SelectMenu", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据参数objParameters查找记录
        /// </summary>
        public IList<Menu> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<Menu>("SelectMenuByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 显示一个Menu实体
        /// </summary>
        public Menu GetDetail(string menuid)
        {
            try
            {
                return ExecuteQueryForObject<Menu>("SelectMenu", menuid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 新增一个Menu实体
        /// </summary>
        public object Add(Menu menu)
        {
            try
            {
                return ExecuteInsert("InsertMenu", menu);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 更新一个Menu实体
        /// </summary>
        public int Update(Menu menu)
        {
            try
            {
                return ExecuteUpdate("UpdateMenu", menu);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个Menu实体
        /// </summary>
        public int Delete(string menuid)
        {
            try
            {
                return ExecuteDelete("DeleteMenu", menuid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个Menu实体
        /// </summary>
        public int Delete(Menu menu)
        {
            try
            {
                return ExecuteDelete("DeleteMenu", menu.MenuID);
            }
            catch
            {
                throw;
            }
        }
    }
}
