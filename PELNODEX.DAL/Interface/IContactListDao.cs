using System.Collections;
using System.Collections.Generic;
using PELNODEX.Model;

namespace PELNODEX.DAL.Interface
{
    /// <summary>
    /// 描述:ContactListDao 数据访问接口.
    /// </summary>	
    public interface IContactListDao
    {
        /// <summary>
        /// 获取总记录条数
        /// </summary>
        /// <returns></returns>
        int GetMaxCounts();

        /// <summary>
        /// 获取该表所有记录
        /// </summary>
        /// <returns>ContactList entity</returns>
        IList<ContactList> GetList();

        /// <summary>
        /// 获取ContactList实例对象
        /// </summary>
        /// <param name="objParameters"></param>
        /// <returns></returns>
        IList<ContactList> GetListByParameters(object objParameters);
        
        /// <summary>
        /// 获取联系方式实例对象
        /// </summary>
        /// <param name="contact">contact</param>
        /// <returns>ContactList实体对象</returns>
        ContactList GetDetail(ContactList contact);

        /// <summary>
        /// 新增一个新的ContactList实体
        /// </summary>
        /// <param name="contactlist">contactlist</param>
        /// <returns>新行记录标识</returns>
        object Add(ContactList contactlist);

        /// <summary>
        /// 更新ContactList实例
        /// </summary>
        /// <param name="contactlist">contactlist</param>
        /// <returns>影响记录行数</returns>
        int Update(ContactList contactlist);

        /// <summary>
        /// 删除ContactList实例
        /// </summary>
        /// <param name="contactid">contactid</param>
        /// <returns>影响记录行数</returns>
        int Delete(string contactid);

        /// <summary>
        /// 删除ContactList实例
        /// </summary>
        /// <param name="contactlist">ContactList实例对象</param>
        /// <returns>影响记录行数</returns>
        int Delete(ContactList contactlist);

        /// <summary>
        /// 分页获取联系人列表
        /// </summary>
        /// <param name="pager"></param>
        /// <returns>ContactList实体对象</returns>
        IList<ContactList> GetPagedList(NetPager pager);
    }
}
