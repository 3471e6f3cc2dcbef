using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using IBatisNet.DataMapper;

namespace PELNODEX.DAL
{
    /// <summary>
    /// DAO基类: 所有DAO共用一个SqlMapper, 由SqlMap配置文件建立
    /// </summary>
    public class BaseSqlMapDao
    {
        private static readonly object syncRoot = new object();
        private static ISqlMapper mapper = null;

        public BaseSqlMapDao()
        { }

        /// <summary>
        /// 共用的SqlMapper; 配置文件为appSettings的SqlMapConfig, 默认为程序目录下的SqlMap.config
        /// </summary>
        public ISqlMapper Mapper
        {
            get
            {
                if (mapper == null)
                    lock (syncRoot)
                        if (mapper == null)
                        {
                            string path = ConfigurationManager.AppSettings["SqlMapConfig"] ?? "SqlMap.config";
                            mapper = new SqlMapper(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path));
                        }
                return mapper;
            }
        }

        protected object ExecuteQueryForObject(string statementName, object parameterObject)
        {
            return Mapper.QueryForObject(statementName, parameterObject);
        }

        protected T ExecuteQueryForObject<T>(string statementName, object parameterObject)
        {
            return Mapper.QueryForObject<T>(statementName, parameterObject);
        }

        protected IList ExecuteQueryForList(string statementName, object parameterObject)
        {
            return Mapper.QueryForList(statementName, parameterObject);
        }

        protected IList<T> ExecuteQueryForList<T>(string statementName, object parameterObject)
        {
            return Mapper.QueryForList<T>(statementName, parameterObject);
        }

        protected IList ExecuteWithRowDelegate(string statementName, object parameterObject, RowDelegate rowDelegate)
        {
            return Mapper.QueryWithRowDelegate(statementName, parameterObject, rowDelegate);
        }

        protected object ExecuteInsert(string statementName, object parameterObject)
        {
            return Mapper.Insert(statementName, parameterObject);
        }

        protected int ExecuteUpdate(string statementName, object parameterObject)
        {
            return Mapper.Update(statementName, parameterObject);
        }

        protected int ExecuteDelete(string statementName, object parameterObject)
        {
            return Mapper.Delete(statementName, parameterObject);
        }
    }
}
