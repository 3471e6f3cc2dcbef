/*
 * Declares data access for file attachments, with standard CRUD members.
 */
using System.Collections;
using System.Collections.Generic;
using PELNODEX.Model;
namespace PELNODEX.DAL.Interface
{
    //文件附件 IServiceAttachmentDao接口
    public interface IServiceAttachmentDao
    {
        int GetMaxCounts();
        IList<ServiceAttachment> GetList();
        /// <summary>
        /// Filtering takes a Hashtable of criteria rather than an untyped object.
        /// </summary>
        IList<ServiceAttachment> GetListByParameters(System.Collections.Hashtable ht);
        ServiceAttachment GetDetail(string attachmentid);
        object Add(ServiceAttachment serviceattachment);
        int Update(ServiceAttachment serviceattachment);
        int Delete(string attachmentid);
        int Delete(ServiceAttachment serviceattachment);
        /// <summary>
        /// A third Delete overload removes by Hashtable criteria.
        /// </summary>
        int Delete(Hashtable ht);
    }
}
