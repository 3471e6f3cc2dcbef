using System;
using System.Collections;
using System.Collections.Generic;
using PELNODEX.DAL.Interface;
using PELNODEX.Model;
using IBatisNet.DataMapper;
using PELNODEX.DAL.Handler;

namespace PELNODEX.DAL.Dao
{
    /// <summary>
    /// Message数据源访问类
    /// </summary>
    public class MessageSqlMapDao : BaseSqlMapDao, IMessageDao
    {
        private MessageSqlMapDao() { }

        private static IMessageDao instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// 单件实例
        /// </summary>
        public static IMessageDao Instance
        {
            get
            {
                if (instance == null)
                    lock (syncRoot)
                        if (instance == null)
                        {
                            instance = new MessageSqlMapDao();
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
                return (int)ExecuteQueryForObject("SelectMessageByMaxCounts", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 查找所有Message信息
        /// </summary>
        public IList<Message> GetList()
        {
            try
            {
                return ExecuteQueryForList<Message>("SelectMessage", null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据参数objParameters查找记录
        /// </summary>
        public IList<Message> GetListByParameters(object objParameters)
        {
            try
            {
                return ExecuteQueryForList<Message>("SelectMessageByParameters", objParameters);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 显示一个Message实体
        /// </summary>
        public Message GetDetail(string messageid)
        {
            try
            {
                return ExecuteQueryForObject<Message>("SelectMessage", messageid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 新增一个Message实体
        /// </summary>
        public object Add(Message message)
        {
            try
            {
                return ExecuteInsert("InsertMessage", message);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 更新一个Message实体
        /// </summary>
        public int Update(Message message)
        {
            try
            {
                return ExecuteUpdate("UpdateMessage", message);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个Message实体
        /// </summary>
        public int Delete(string messageid)
        {
            try
            {
                return ExecuteDelete("DeleteMessage", messageid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一个Message实体
        /// </summary>
        public int Delete(Message message)
        {
            try
            {
                return ExecuteDelete("DeleteMessage", message.MessageID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 分页查找短信, 每行经MessageHandler补上收发人及所引用的服务与请求
        /// </summary>
        public IList<Message> GetPagedList(NetPager pager)
        {
            try
            {
                MessageHandler handler = new MessageHandler();
                ExecuteWithRowDelegate("GetPagedMessage", pager, new RowDelegate(handler.GetFullList));
                return handler.messagelist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 批量更新list中短信的状态
        /// </summary>
        public void UpdateList(Hashtable ht)
        {
            try
            {
                ExecuteUpdate("UpdateMessageList", ht);
            }
            catch
            {
                throw;
            }
        }
    }
}
