/*
 * Stores user-submitted works for a service. AddWorkShare first checks that the service exists,
 * then converts an uploaded video into a dated folder or writes resized image variants, depending
 * on the format. It then inserts a WorksShare row pointing at the generated file. Image variants
 * are named by changing the extension of one generated JPG path, so they share a base name. Paging
 * builds a NetPager for the WorksShare table and returns the total count through a ref parameter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using PELNODEX.Model;
using PELNODEX.DAL;
using PELNODEX.DAL.Interface;
using IBatisNet.DataAccess;
using PELNODEX.Common;
using PELNODEX.Common.Enum;
using System.Web;
using System.IO;

namespace PELNODEX.BLL
{
    /// <summary>
    /// WorksShare业务逻辑
    /// </summary>
    public class WorksShareBLL
    {

        /// <summary>
        /// 数据库访问接口
        /// </summary>
        private IWorksShareDao dao = null;

        /// <summary>
        /// 构造方法
        /// </summary>
        private WorksShareBLL()
        {
            // Binds the shared WorksShare DAO for all calls below.
            dao = DAL.Dao.WorksShareSqlMapDao.Instance;
        }

        private static WorksShareBLL instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// 实例
        /// </summary>
        public static WorksShareBLL Instance
        {
            get
            {
                // Double-checked locking, so concurrent first access creates only one instance.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new WorksShareBLL();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// 根据主键查找数据库记录
        /// </summary>
        /// <param name="shareid">主键</param>
        /// <returns>业务实体</returns>
        public WorksShare GetDetail(string shareid)
        {
            try
            {
                return dao.GetDetail(shareid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 取数据库记录列表，全表查询
        /// </summary>
        /// <returns>数据库记录列表</returns>
        public IList<WorksShare> GetList()
        {
            try
            {
                IList<WorksShare> result = dao.GetList();
                return result;
            }
            catch
            {
                throw;
            }
        }

        private IList<WorksShare> GetListByParams(object TopCounts, WorksShare worksshare)
        {
            try
            {
                Hashtable hashtable = new Hashtable();
                hashtable.Add("TopCounts", TopCounts);
                // This DAO names the statement GetListByParams. Only the row limit goes in.
                IList<WorksShare> result = dao.GetListByParams(hashtable);
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 添加新记录
        /// </summary>
        /// <param name="worksshare">业务实体</param>
        /// <returns>主键</returns>
        public object Add(WorksShare worksshare)
        {
            try
            {
                // Inserts the row and returns whatever key the DAO reports.
                return dao.Add(worksshare);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="worksshare">业务实体</param>
        /// <returns>影响行数</returns>
        public int Update(WorksShare worksshare)
        {
            try
            {
                return dao.Update(worksshare);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据主键删除记录
        /// </summary>
        /// <param name="shareid">主键</param>
        /// <returns>影响行数</returns>
        public int Delete(string shareid)
        {
            try
            {
                return dao.Delete(shareid);
            }
            catch
            {
                throw;
            }
        }

        public void AddWorkShare(string userID, string serviceID, string description, AttachFormat format, string attachPath)
        {
            try
            {
                // An unknown service ID makes the method return without saving anything and
                // without raising an error.
                ServiceInfo serviceInfo = ServiceInfoBLL.Instance.GetDetail(serviceID);
                if (serviceInfo != null)
                {
                    // Stays empty for formats other than video and image, so such a share is saved
                    // with an empty AttachPath.
                    string thumb = "";
                    switch (format)
                    {
                        case AttachFormat.视频:
                            FormatConverter converter = new FormatConverter();
                            // The attachment path is a virtual path, mapped to disk here for the
                            // converter.
                            string sourceVideo = HttpContext.Current.Server.MapPath(attachPath);
                            // The output folder is built from the current year, month and day,
                            // unpadded, under the share video root. It is created if absent.
                            string destVideoPath = "/UploadFile/Share/Video/" + DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/" + DateTime.Now.Day.ToString() + "/";
                            if (!Directory.Exists(HttpContext.Current.Server.MapPath(destVideoPath)))
                            {
                                Directory.CreateDirectory(HttpContext.Current.Server.MapPath(destVideoPath));
                            }
                            string fileName = FileHelper.GetUniqueFileName();
                            FormatConverter converterFlv = new FormatConverter();
                            // Both conversions share the source, the output folder and the unique
                            // file name: first a video conversion, then a screen capture.
                            string strFlvReturn = converterFlv.Convert(sourceVideo, destVideoPath, fileName, FormatConverter.VideoType.FLV2, false, false);
                            FormatConverter converterScreen = new FormatConverter();
                            string strScreenReturn = converterScreen.Convert(sourceVideo, destVideoPath, fileName, FormatConverter.VideoType.Screen, true, true);
                            // The saved attachment path is the screen capture's output path, as
                            // reported by that converter.
                            thumb = converterScreen.DestVideo;
                            break;
                        case AttachFormat.图片:
                            // The generated name ends in ".jpg", so the cover and preview helpers
                            // turn "…/name.jpg" into "…/name_cover.jpg" and "…/name_preview.jpg".
                            thumb = "/UploadFile/Share/Image/" + DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/" + DateTime.Now.Day.ToString() + "/" + FileHelper.GetUniqueFileName() + ".jpg";
                            string imageCover = GetImageCover(thumb);
                            string imagePreview = GetImagePreview(thumb);
                            // Makes three outputs from the original upload: one scaled to width
                            // 166 at the thumbnail path, a 166 by 166 cover, and an unchanged copy
                            // as the preview.
                            ImageProcess.ImageToProperWidth(attachPath, 166, thumb);
                            ImageProcess.ImageToProperSize(attachPath, 166, 166, imageCover, null);
                            FileHelper.Copy(attachPath, imagePreview);
                            break;
                    }
                    WorksShare model = new WorksShare();
                    model.ShareID = Guid.NewGuid().ToString();
                    model.UserID = userID;
                    model.ServiceID = serviceID;
                    model.AttachFormat = (int)format;
                    model.AttachPath = thumb;
                    model.StatusID = 22;
                    model.Description = description;
                    model.State = (int)mellerexState.Active;
                    model.IsDel = (int)mellerexDel.NoDel;
                    model.CreateDate = DateTime.Now;
                    model.UpdateDate = DateTime.Now;
                    model.BeginDate = DateTime.Now;
                    model.EndDate = DateTime.Now;
                    // New shares are saved as active and not deleted from the start.
                    Add(model);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public string GetImagePreview(string path)
        {
            // String.Replace swaps every occurrence of the extension text, not only the last one.
            // The path must have an extension: with none, GetExtension returns an empty string and
            // Replace throws ArgumentException.
            return path.Replace(System.IO.Path.GetExtension(path), "_preview.jpg");
        }

        public string GetImageCover(string path)
        {
            // Same replacement as above, with "_cover.jpg" as the suffix.
            return path.Replace(System.IO.Path.GetExtension(path), "_cover.jpg");
        }

        public string GetVideoCover(string path)
        {
            // Unlike the two image helpers, this keeps the base name and only swaps the extension,
            // so "a/b.flv" becomes "a/b.jpg".
            return System.IO.Path.ChangeExtension(path, ".jpg");
        }

        public IList<WorksShare> GetPagedShare(int pagesize, int pageindex, ref int recordcount)
        {
            try
            {
                //分页处理
                NetPager pager = new NetPager();
                // Rows are sorted newest first by createDate, with ShareID as tie-breaker. An
                // empty Where selects all rows.
                pager.TableName = "WorksShare";
                pager.PrimaryKey = "ShareID";
                pager.Order = "createDate desc,ShareID desc";
                pager.SortType = (int)NetPager.SqlSortType.Multi;
                pager.Where = "";
                pager.PageSize = pagesize;
                pager.PageIndex = pageindex;
                IList<WorksShare> list = dao.GetPagedShare(pager);
                // The total row count is read from the pager after the DAO call and returned
                // through the ref parameter.
                recordcount = pager.TotalCount;
                return list;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
