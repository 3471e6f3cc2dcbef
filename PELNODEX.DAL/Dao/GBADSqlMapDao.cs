using System;
using System.Collections;
using System.Collections.Generic;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// GBAD数据源访问类
    /// </summary>
    public class GBADSqlMapDao : BaseSqlMapDao, IGBADDao
    {
        private static GBADSqlMapDao instance = new GBADSqlMapDao();

        private GBADSqlMapDao() { }

        /// <summary>
        /// 单件实例
        /// </summary>
        public static IGBADDao GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// 取得最大记录数
        /// </summary>
        public int GetMaxCounts()
        {
            try
            {
                return (int)ExecuteQueryForObject("SelectGBADByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 查找所有GBAD信息
        /// </summary>
        public IList<GBAD> GetList()
        {
            try
            {
                return ExecuteQueryForList<GBAD>("SelectGBAD", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据参数objParameters查找记录
        /// </summary>
        public IList<GBAD> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<GBAD>("SelectGBADByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 显示一个GBAD实体
        /// </summary>
        public GBAD GetDetail(string adid)
        {
            try
            {
                return ExecuteQueryForObject<GBAD>("SelectGBAD", adid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 新增一个GBAD实体
        /// </summary>
        public object Add(GBAD gbad)
        {
            try
            {
                return ExecuteInsert("InsertGBAD", gbad);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 更新一个GBAD实体
        /// </summary>
        public int Update(GBAD gbad)
        {
            try
            {
                return ExecuteUpdate("UpdateGBAD", gbad);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个GBAD实体
        /// </summary>
        public int Delete(string adid)
        {
            try
            {
                return ExecuteDelete("DeleteGBAD", adid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个GBAD实体
        /// </summary>
        public int Delete(GBAD gbad)
        {
            try
            {
                return ExecuteDelete("DeleteGBAD", gbad.ADID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据上级行政区划代码查找下级区划
        /// </summary>
        public IList<GBAD> GetListByADParentCode(string parentCode)
        {
            try
            {
                return ExecuteQueryForList<GBAD>("SelectGBADByADParentCode", parentCode);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据行政区划代码查找一个GBAD实体
        /// </summary>
        public GBAD GetDetailByCode(string code)
        {
            try
            {
                return ExecuteQueryForObject<GBAD>("SelectGBADByCode", code);
            }
            catch
            {
                throw;
            }
        }
    }
}
