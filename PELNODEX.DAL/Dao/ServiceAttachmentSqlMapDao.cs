/*
 * Gives one shared access object for ServiceAttachment records, built on named mapped statements.
 * The instance is created the first time Instance is read, with a double-checked lock. Unlike the
 * other filtered lookups, GetListByParameters takes a Hashtable. ServiceHandler uses it to load up
 * to four attachments per service with the TopCount, ServiceID and State keys. A Delete overload
 * also takes a Hashtable and runs a separate statement that deletes in batches.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;
using IBatisNet.Common;
using System.Data.SqlClient;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// ServiceAttachment数据源访问自定义类，此限可实现跟踪接口
    /// </summary>
    public class ServiceAttachmentSqlMapDao : BaseSqlMapDao, IServiceAttachmentDao
    {

        /// <summary>
        /// 移除此代码的默认构造函数，以便此类是一个单例，无法被其他类实例化 
        /// </summary>
        private ServiceAttachmentSqlMapDao() { }

        /// <summary>
        /// 单件实例，返回IServiceAttachmentDao静态实例
        /// </summary>
        private static ServiceAttachmentSqlMapDao instance = null;
        /// <summary>
        /// Private lock object used only while the single instance is being created.
        /// </summary>
        private static object syncRoot = new Object();//定义一个同步锁 
        /// <summary>
        /// Returns the shared instance, creating it on first use. ServiceHandler reads attachments
        /// through this property.
        /// </summary>
        public static IServiceAttachmentDao Instance
        {
            // The outer null test keeps reads after creation lock-free. The test inside the lock
            // stops a thread that waited on the lock from building a second instance.
            get
            {
                /****************************************************/
                /* 使用锁定是防止两个线程同时进入创建实例代码*/
                /* 从而保护单件实例。
                /****************************************************/
                if (instance == null)
                    lock (syncRoot)
                        if (instance == null)
                        {
                            // Only this getter calls the private constructor, so at most one
                            // instance comes from it.
                            instance = new ServiceAttachmentSqlMapDao();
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
                // Unboxes the count to int. A null or non-int result throws rather than giving
                // zero.
                return (int)ExecuteQueryForObject("SelectServiceAttachmentByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 查找所有ServiceAttachment信息
        /// </summary>
        /// <returns></returns>
        public IList<ServiceAttachment> GetList()
        {
            try
            {
                // A null parameter runs "SelectServiceAttachment" unfiltered. GetDetail runs the
                // same statement with an attachment id.
                return ExecuteQueryForList<ServiceAttachment>("SelectServiceAttachment", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        ///  根据ht参数，查找记录
        /// </summary>
        public IList<ServiceAttachment> GetListByParameters(Hashtable ht)
        {
            try
            {
                // The Hashtable keys are read by the mapped statement. ServiceHandler, for
                // example, passes TopCount 4, ServiceID and State 1 to get at most four
                // attachments for one service.
                return ExecuteQueryForList<ServiceAttachment>("SelectServiceAttachmentByParameters", ht);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 显示attachmentID的一个ServiceAttachment实体
        /// </summary>    
        public ServiceAttachment GetDetail(string attachmentid)
        {
            try
            {
                // When no row matches the given id, the result is null.
                return ExecuteQueryForObject<ServiceAttachment>("SelectServiceAttachment", attachmentid);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 新增一个ServiceAttachment实体
        /// </summary>
        public object Add(ServiceAttachment serviceattachment)
        {
            try
            {
                // Returns the untyped result of ExecuteInsert unchanged.
                return ExecuteInsert("InsertServiceAttachment", serviceattachment);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 更新一个ServiceAttachment实体
        /// </summary>
        public int Update(ServiceAttachment serviceattachment)
        {
            try
            {
                // Returns the int from ExecuteUpdate unchanged.
                return ExecuteUpdate("UpdateServiceAttachment", serviceattachment);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个ServiceAttachment实体
        /// </summary>
        public int Delete(string attachmentid)
        {
            try
            {
                // Deletes by attachment id. The entity overload below sends the same key.
                return ExecuteDelete("DeleteServiceAttachment", attachmentid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个ServiceAttachment实体
        /// </summary>
        public int Delete(ServiceAttachment serviceattachment)
        {
            try
            {
                // Reads AttachmentID first, so a null argument throws before the delete runs.
                return ExecuteDelete("DeleteServiceAttachment", serviceattachment.AttachmentID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 批量删除ServiceAttachment实体
        /// </summary>
        public int Delete(Hashtable ht)
        {
            try
            {
                // Uses "DeleteServiceAttachByList", a different statement from the single deletes.
                // The keys in ht decide which rows it removes, and the returned int comes from
                // ExecuteDelete.
                return ExecuteDelete("DeleteServiceAttachByList", ht);
            }
            catch
            {
                throw;
            }
        }
    }
}
