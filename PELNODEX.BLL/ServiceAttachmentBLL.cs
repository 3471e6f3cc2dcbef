/*
 * Manages images and videos attached to a service, both as DAO rows and as files under the web
 * root. Add reuses a service's existing video row instead of inserting another one, and when it
 * inserts a video row it first sets HasVideo on the owning service. The entity Delete clears that
 * flag and deletes the row inside a DaoManager transaction. AddVideo converts an uploaded video
 * into a dated folder and saves the result through Add. AddVideo and RemoveAttachment map paths to
 * files through HttpContext.Current, so they need an active web request.
 */
using System;
using System.Collections.Generic;
using System.Text;
using IBatisNet.DataAccess;
using PELNODEX.DAL;
using PELNODEX.Model;
using PELNODEX.DAL.Interface;
using PELNODEX.Common;
using System.Collections;
using PELNODEX.DAL.Dao;
using PELNODEX.Common.Enum;
using System.IO;
using System.Web;

namespace PELNODEX.BLL
{
    /// <summary>
    /// 服务附件业务逻辑处理类
    /// </summary>
    public class ServiceAttachmentBLL : BaseBLL
    {
        private static ServiceAttachmentBLL instance = null;
        private static readonly object syncRoot = new Object(); 
        /// <summary>
        /// Used only by the entity Delete overload to begin, commit and roll back its transaction.
        /// </summary>
        private IDaoManager daoManager = ServiceConfig.Instance.DaoManager;
        private IServiceAttachmentDao dao = null;

        private ServiceAttachmentBLL()
        {
            dao = ServiceAttachmentSqlMapDao.Instance;
        }

        public static ServiceAttachmentBLL Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new ServiceAttachmentBLL();
                        }
                    }
                }
                return instance;
            }
        }
        /// <summary>
        /// 获取数据库中服务附件最大条数
        /// </summary>
        /// <returns>最大条数</returns>
        public int GetMaxCounts()
        {
            try
            {
                int list = dao.GetMaxCounts();
                return list;
            }
            catch
            {
                // The bare throw rethrows the DAO's exception unchanged, a pattern repeated
                // throughout this class.
                throw;
            }
        }
        /// <summary>
        /// 获取数据库中所有服务附件
        /// </summary>
        /// <returns>所有服务附件</returns>
        public IList<ServiceAttachment> GetList()
        {
            try
            {
                IList<ServiceAttachment> list = dao.GetList();
                return list;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取数据库中顶部几条服务附件
        /// </summary>
        /// <param name="topcount">几条</param>
        /// <param name="serviceID">服务编号</param>
        /// <returns>顶部几条服务附件</returns>
        public IList<ServiceAttachment> GetListByServiceID(object topcount, string serviceID)
        {
            try
            {
                Hashtable ht = new Hashtable();
                // The key here is TopCount, singular, and State and IsDel are sent as Int16
                // values. A null topcount, as GetImgPathList passes, goes into the map as is.
                ht.Add("TopCount", topcount);
                ht.Add("ServiceID", serviceID);
                ht.Add("State", Convert.ToInt16(mellerexState.启用));
                ht.Add("IsDel", Convert.ToInt16(mellerexDel.否));
                IList<ServiceAttachment> list = dao.GetListByParameters(ht);
                return list;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据附件编号获取详细内容
        /// </summary>
        /// <param name="attachmentid">附件编号</param>
        /// <returns>服务详细</returns>
        public ServiceAttachment GetDetail(string attachmentid)
        {
            try
            {
                return dao.GetDetail(attachmentid);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 添加服务附件
        /// </summary>
        /// <param name="att">服务附件实体</param>
        public void Add(ServiceAttachment att)
        {
            try
            {
                // A non-empty VideoPath marks the attachment as a video. Anything else is inserted
                // as a new image row.
                if (!string.IsNullOrEmpty(att.VideoPath))
                {
                    // Looks up the service's existing video row, so a new video replaces it in
                    // place rather than adding a second row.
                    ServiceAttachment serviceAttachment = GetVideo(att.ServiceID);
                    if (serviceAttachment != null)
                    {
                        // Only the image path, video path, length and the two flags are copied.
                        // The stored row keeps its AttachmentID and its other fields.
                        serviceAttachment.ImagePath = att.ImagePath;
                        serviceAttachment.VideoPath = att.VideoPath;
                        serviceAttachment.VideoLength = att.VideoLength;
                        serviceAttachment.State = (int)mellerexState.Active;
                        serviceAttachment.IsDel = (int)mellerexDel.NoDel;
                        Update(serviceAttachment);
                    }
                    else
                    {
                        // First video for this service: HasVideo is set through the service DAO
                        // directly, before the attachment row is inserted.
                        ServiceInfo serviceInfo = ServiceInfoBLL.Instance.GetDetail(att.ServiceID);
                        serviceInfo.HasVideo = true;
                        ServiceInfoSqlMapDao.Instance.Update(serviceInfo);
                        // A new GUID key is assigned on each insert, overwriting any AttachmentID
                        // the caller set.
                        att.AttachmentID = Guid.NewGuid().ToString();
                        dao.Add(att);
                    }
                }
                else
                {
                    att.AttachmentID = Guid.NewGuid().ToString();
                    dao.Add(att);
                }
                
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 修改服务附件
        /// </summary>
        /// <param name="serviceattachment">服务附件实体</param>
        public int Update(ServiceAttachment serviceattachment)
        {
            try
            {
                return dao.Update(serviceattachment);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据附件编号删除服务附件
        /// </summary>
        /// <param name="attachmentid">附件编号</param>
        public int Delete(string attachmentid)
        {
            try
            {
                // Removes the row only. Unlike the entity overload, it leaves the service's
                // HasVideo flag and the files on disk as they are.
                return dao.Delete(attachmentid);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据服务附件实体删除服务附件
        /// </summary>
        /// <param name="serviceattachment">服务附件实体</param>
        public int Delete(ServiceAttachment serviceattachment)
        {
            try
            {
                // The service update and the row delete both run between BeginTransaction and
                // CommitTransaction. Any exception, including one from GetDetail, leads to
                // RollBackTransaction before it is rethrown.
                daoManager.BeginTransaction();
                ServiceInfo serviceInfo = ServiceInfoBLL.Instance.GetDetail(serviceattachment.ServiceID);
                // HasVideo is set to false whatever kind of attachment is being deleted.
                serviceInfo.HasVideo = false;
                ServiceInfoSqlMapDao.Instance.Update(serviceInfo);
                int affectRows = 0;
                affectRows = dao.Delete(serviceattachment); 
                daoManager.CommitTransaction();
                return affectRows;
            }
            catch
            {
                daoManager.RollBackTransaction();
                throw;
            }
        }

        public void DeleteList(Hashtable ht)
        {
            try
            {
                // The whole map goes to the DAO's Delete, so the keys the caller puts in it decide
                // which rows are removed.
                dao.Delete(ht);
            }
            catch
            {
                throw;
            }
        }

        public ServiceAttachment GetVideo(string serviceID)
        {
            Hashtable ht = new Hashtable();
            // Matches by service and IsVideo only, with no State or IsDel key. A disabled or
            // deleted video row can therefore be returned here and then reactivated by Add.
            ht.Add("ServiceID", serviceID);
            ht.Add("IsVideo", true);
            IList<ServiceAttachment> attList = dao.GetListByParameters(ht);
            if (attList.Count > 0)
            {
                // When several rows match, only the first in the DAO's order is used.
                return attList[0];
            }
            else
            {
                return null;
            }
        }

        public string GetLastImage(string serviceID)
        {
            try
            {
                // Asks for one active, not-deleted attachment. Which one comes first depends on
                // the DAO query's ordering.
                IList<ServiceAttachment> attList = Instance.GetListByServiceID(1, serviceID);
                if (attList.Count > 0)
                {
                    string img = attList[0].ImagePath;
                    if (string.IsNullOrEmpty(img))
                    {
                        // A row without an image path falls back to the default avatar path.
                        return "/!images/avatar.jpg";
                    }
                    else if (string.IsNullOrEmpty(attList[0].VideoPath))
                    {
                        // A plain image returns the path from GetImageThumb. A video row returns
                        // its ImagePath unchanged, which AddVideo fills with the cover image.
                        return GetImageThumb(img);
                    }
                    else
                    {
                        return img;
                    }
                }
                else
                {
                    // Returns an empty string, not null, when the service has no active
                    // attachment.
                    return "";
                }
            }
            catch
            {
                throw;
            }
        }

        public void AddVideo(string serviceID, string videopath)
        {
            try
            {
                ServiceAttachment att = new ServiceAttachment();
                // Maps the uploaded file's virtual path to a physical one. This needs
                // HttpContext.Current, so it only works inside a request.
                string fullFilepath = HttpContext.Current.Server.MapPath(videopath);
                att.ServiceID = serviceID;
                // The folder is dated by the service's CreateDate rather than today, so every
                // video of one service lands in the same folder.
                DateTime now = ServiceInfoBLL.Instance.GetDetail(serviceID).CreateDate;
                // Month and day are not zero-padded: month 3, day 7 gives a folder ending in
                // /3/7/.
                string filePath = "/UploadFile/Video/" + now.Year + "/" + now.Month + "/" + now.Day + "/";
                if (!Directory.Exists(HttpContext.Current.Server.MapPath(filePath)))
                {
                    Directory.CreateDirectory(HttpContext.Current.Server.MapPath(filePath));
                }
                // Both converters get the same folder and the same unique base name.
                string uniqueFileName = FileHelper.GetUniqueFileName();
                FormatConverter videoConverter = new FormatConverter();
                string videoResult = videoConverter.Convert(fullFilepath, filePath, uniqueFileName, FormatConverter.VideoType.vHEIGHT320, false, false);
                FormatConverter coverConverter = new FormatConverter();
                // This second pass uses the vOnlyPix160 type with both flags true.
                string coverResult = coverConverter.Convert(fullFilepath, filePath, uniqueFileName, FormatConverter.VideoType.vOnlyPix160, true, true);//生成封面图片，不使用第一帧
                // An empty result string from the cover conversion means success. Any other value
                // ends the method without saving a row.
                if (coverResult == "")
                {
                    if (coverConverter.DestVideo != "")
                    {
                        // The saved video path, length and image path are all read from the second
                        // converter's properties.
                        att.VideoPath = coverConverter.DestVideo;
                        att.VideoLength = coverConverter.VideoLength;
                    }
                    if (coverConverter.DestImage != "")
                    {
                        att.ImagePath = coverConverter.DestImage;
                    }
                    // The attachment reaches Add with a VideoPath only if DestVideo was set. Add
                    // then takes its video branch and updates or inserts the service's video row.
                    att.State = (int)mellerexState.Active;
                    att.IsDel = (int)mellerexDel.NoDel;
                    att.CreateDate = DateTime.Now;
                    att.UpdateDate = DateTime.Now;
                    att.BeginDate = DateTime.Now;
                    att.EndDate = DateTime.Now;
                    Instance.Add(att);
                }
            }
            catch
            {
                throw;
            }
        }

        public string GetImgPathList(string serviceID)
        {
            try
            {
                string imglist = "";
                // Passes null instead of a number as the top count.
                IList<ServiceAttachment> attList = Instance.GetListByServiceID(null, serviceID);
                for (int i = 0; i < attList.Count; i++)
                {
                    // Rows with a VideoPath are skipped, and the remaining image paths are joined
                    // with commas and no trailing comma. For example, a.jpg and b.jpg give
                    // a.jpg,b.jpg, and no images give an empty string.
                    if (string.IsNullOrEmpty(attList[i].VideoPath))
                    {
                        if (imglist == "")
                        {
                            imglist = attList[i].ImagePath;
                        }
                        else
                        {
                            imglist = imglist + "," + attList[i].ImagePath;
                        }
                    }
                }
                return imglist;
            }
            catch
            {
                throw;
            }
        }
        public void RemoveAttachment(IList<ServiceAttachment> list)
        {
            try
            {
                foreach (var removeA in list)
                {
                    // The row is deleted before its files. If a file operation throws, the loop
                    // stops, and rows for earlier items are already gone.
                    Instance.Delete(removeA.AttachmentID);
                    // The original, thumbnail and preview files are each deleted only when
                    // File.Exists finds them at the mapped path.
                    if (File.Exists(HttpContext.Current.Server.MapPath(removeA.ImagePath)))
                    {
                        File.Delete(HttpContext.Current.Server.MapPath(removeA.ImagePath));
                    }
                    if (File.Exists(HttpContext.Current.Server.MapPath(GetImageThumb(removeA.ImagePath))))
                    {
                        File.Delete(HttpContext.Current.Server.MapPath(GetImageThumb(removeA.ImagePath)));
                    }
                    if (File.Exists(HttpContext.Current.Server.MapPath(GetImagePreview(removeA.ImagePath))))
                    {
                        File.Delete(HttpContext.Current.Server.MapPath(GetImagePreview(removeA.ImagePath)));
                    }
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
