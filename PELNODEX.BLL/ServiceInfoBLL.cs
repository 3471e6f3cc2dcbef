/*
 * Business-layer singleton for service listings: it packs caller arguments into Hashtable
 * parameter maps, forwards them to the service DAO or to other BLL singletons, and rethrows any
 * failure unchanged. Creating a service goes through AddService, which checks the raw form strings
 * and collects numbered errors, and then Add. Add HTML-encodes the text, removes duplicate
 * keywords, resizes the uploaded images, and writes the service, its keyword links and its
 * attachments in one transaction on the shared DaoManager. Update follows the same steps, but it
 * compares submitted image paths with stored ones, reuses or creates keyword links, and removes
 * dropped attachments last. Paged listing builds a WHERE string in QueryParameter and an ORDER
 * string, then queries through a NetPager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using PELNODEX.Model;
using PELNODEX.DAL;
using PELNODEX.DAL.Interface;
using PELNODEX.DAL.Dao;
using PELNODEX.Common;
using PELNODEX.Common.Enum;
using System.Collections;
using IBatisNet.DataAccess;
using System.IO;
using System.Web;

namespace PELNODEX.BLL
{
    /// <summary>
    /// ServiceInfoBusiness-服务信息实体类
    /// </summary>
    public class ServiceInfoBLL : BaseBLL
    {
        //生成静态实例
        private static ServiceInfoBLL instance = null;
        /// <summary>
        /// Lock object for the double-checked creation in Instance; it is used only while the
        /// singleton does not exist yet.
        /// </summary>
        private static readonly object syncRoot = new Object();
        /// <summary>
        /// Add and Update begin, commit and roll back their transactions on this manager, taken
        /// once from ServiceConfig when the singleton is built.
        /// </summary>
        private IDaoManager daoManager = ServiceConfig.Instance.DaoManager;
        // DAL 接口
        private IServiceInfoDao dao = null;
        // 构造函数

        private ServiceInfoBLL()
        {
            // Every direct data call in this class goes through this DAO singleton; the
            // constructor is private, so the only instance is the one Instance creates.
            dao = ServiceInfoSqlMapDao.Instance;
        }

        /// <summary>
        /// 建立静态实例
        /// </summary>
        public static ServiceInfoBLL Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists. The inner check stops
                // two threads that both passed the outer check from each building an instance.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new ServiceInfoBLL();
                        }
                    }
                }
                return instance;
            }
        }


        /// <summary>
        /// 获取最大列数
        /// </summary>
        /// <returns>返回列数</returns>
        public int GetMaxCounts()
        {
            // Like most methods here, the catch only rethrows, so DAO exceptions reach the caller
            // with their original stack.
            try
            {
                int count = dao.GetMaxCounts();
                return count;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 获取不过滤状态、删除状态服务列表
        /// </summary>
        /// <returns>服务信息</returns>
        public IList<PELNODEX.Model.ServiceInfo> GetList()
        {
            try
            {
                IList<PELNODEX.Model.ServiceInfo> od = dao.GetList();
                return od;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据指定参数获取详细信息
        /// </summary>
        /// <param name="TopCounts">选取记录数</param>
        /// <param name="serviceinfo">服务信息实体类</param>
        /// <returns>服务信息</returns>
        private IList<PELNODEX.Model.ServiceInfo> GetListByParameters(object TopCounts, PELNODEX.Model.ServiceInfo serviceinfo)
        {
            try
            {
                // Builds a one-entry parameter map keyed TopCounts and lets the DAO mapping pick
                // the record limit from it.
                Hashtable table = new Hashtable();
                table.Add("TopCounts", TopCounts);
                IList<PELNODEX.Model.ServiceInfo> list = dao.GetListByParameters(table);
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据指定用户id和状态获取列表
        /// </summary>
        /// <param name="UserId">用户id</param>
        /// <param name="status">状态</param>
        /// <returns>符合条件的列表</returns>
        public IList<PELNODEX.Model.ServiceInfo> GetListByStatus(string UserId, ServiceStatus status, bool isEqual)
        {
            try
            {
                Hashtable table = new Hashtable();
                table.Add("UserID", UserId);
                // The key name chooses the comparison the DAO applies: StatusID for an exact
                // match, or StatusIDGreatthanOrEqual for a lower bound. For example, passing
                // InForce with isEqual false asks for every status at or above InForce.
                if (isEqual)
                    table.Add("StatusID", Convert.ToInt16(status));
                else
                    table.Add("StatusIDGreatthanOrEqual", Convert.ToInt16(status));
                // State Normal and IsDel No are always added, so disabled or soft-deleted services
                // never come back from this query whatever the status filter.
                table.Add("State", Convert.ToInt32(mellerexState.Normal));
                table.Add("IsDel", Convert.ToInt32(mellerexDel.No));
                IList<PELNODEX.Model.ServiceInfo> serviceInfoList = dao.GetListByStatus(table);
                return serviceInfoList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Convenience overload that always asks for an exact status match.
        /// </summary>
        public IList<PELNODEX.Model.ServiceInfo> GetListByStatus(string UserId, ServiceStatus status)
        {
            try
            {
                return GetListByStatus(UserId, status,true);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据ServiceInfoID获取详细信息
        /// </summary>
        /// <param name="serviceid">服务ID</param>
        /// <returns>服务信息</returns>
        public PELNODEX.Model.ServiceInfo GetDetail(string serviceid)
        {
            try
            {
                Hashtable table = new Hashtable();
                // A null id is replaced with an empty string, so the ServiceID key is always
                // present in the map.
                table.Add("ServiceID", serviceid ?? "");
                PELNODEX.Model.ServiceInfo serviceInfo = dao.GetDetail(table);
                return serviceInfo;
            }
            catch
            {
                throw;

            }
        }



        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="service">服务实体</param>
        public void Update(PELNODEX.Model.ServiceInfo service)
        {
            try
            {
                dao.Update(service);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据serviceID删除对象
        /// </summary>
        /// <param name="serviceid">服务ID</param>
        /// <returns>删除的内容</returns>
        public int Delete(string serviceid)
        {
            try
            {
                // Returns whatever count the DAO reports for the delete by id.
                return dao.Delete(serviceid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 伪删除,单一更新physicaldelete为1
        /// </summary>
        /// <param name="serviceinfo">服务信息实体类</param>
        /// <returns>1:成功;0:未成功</returns>
        public int Delete(PELNODEX.Model.ServiceInfo serviceinfo)
        {
            try
            {
                // Forwards the whole entity to the DAO's entity-based delete and returns its
                // result unchanged.
                return dao.Delete(serviceinfo);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据服务title获取详细信息
        /// </summary>
        /// <param name="title">服务Title</param>
        /// <returns>服务信息</returns>
        public PELNODEX.Model.ServiceInfo GetDetailByTitle(string title)
        {
            try
            {
                Hashtable table = new Hashtable();
                // Titles are stored HTML-encoded.
                table.Add("Title", title.HTMLEnCode());
                // Reuses the same DAO lookup as GetDetail, but it is keyed on Title instead of
                // ServiceID.
                PELNODEX.Model.ServiceInfo serviceInfo = dao.GetDetail(table);
                return serviceInfo;
            }
            catch
            {
                throw;

            }
        }

        /// <summary>
        /// Validates raw form input into the caller's errors table, using codes 111 to 122 with
        /// messages. The service is built only when the table is empty afterwards. The codes are
        /// added with Hashtable.Add, so a table that already holds one of them makes that step
        /// throw.
        /// </summary>
        public void AddService(string userID,string price,string title,string categoryID,string description,string duration,bool shippable,string shipcharge,string serviceFrom,bool isTimeLimited,string lengthOfTime,bool isQtyLimited,string stock,string[] keywords,List<string> imglist, ref Hashtable errors)
        {          
            // 标题为空检查
            if (string.IsNullOrEmpty(title))
            {
                // The three title checks are chained with else-if, so at most one of 111, 112 or
                // 113 is recorded. An empty title skips the bad-word check and the duplicate
                // check.
                errors.Add(111, "标题不能为空！");
            }
            else if (BadWordsFilter.Instance.HasBadWord(title))
            {
                errors.Add(112, "标题中含有敏感字！");
            }
            // title合法性检查
            else if (ServiceInfoBLL.Instance.TitleExists(title, ""))
            {
                // Passing an empty service id makes any stored service with this title count as a
                // clash.
                errors.Add(113, "标题已存在！");
            }

            
            if (string.IsNullOrEmpty(categoryID))
            {
                errors.Add(114, "标题类别不能为空！");

            }     

            // The description gets only the bad-word check; it is not required to be non-empty
            // here.
            if(BadWordsFilter.Instance.HasBadWord(description))
            {
                errors.Add(115, "描述中含有敏感字！");
            }         


            // The loop stops at the first bad keyword, so code 116 is added once at most. Lengths
            // 1 to 10 pass: a 10-character keyword is accepted, while 11 characters or an empty
            // keyword fail.
            foreach(string k in keywords)
            {
                if(k.Length > 10 || k.Length == 0)
                {
                    errors.Add(116, "关键字长度必须大于0小于10！");
                    break;
                }
            }

            // An empty image list is rejected. The paths themselves are not checked until Add
            // processes them.
            if(imglist.Count == 0)
            {
                errors.Add(117, "至少上传一张图片！");
            }
        
            // Each number is parsed in its own try block, so every malformed field is reported in
            // one pass, and a failed value stays at its default of 0. decimal.Parse uses the
            // current culture's number format.
            decimal sprice = 0m;
            try
            {
                sprice = decimal.Parse(price);
            }
            catch (Exception)
            {
                errors.Add(118,"服务价格必须为合法数字！");
            }
            
            // The duration must be an integer string. For example, "3" parses, but "3.5" or ""
            // records 119.
            int duralength = 0;
            try
            {
                duralength = int.Parse(duration);
            }
            catch (Exception)
            {
                errors.Add(119, "服务完成所需时间必须为整数！");
            }
            
            // The shipping charge is parsed even when shippable is false, so a malformed value
            // still records 120.
            decimal ship_charge = 0m;
            try
            {
                ship_charge = decimal.Parse(shipcharge);
            }
            catch (Exception)
            {
                errors.Add(120, "运费必须为合法数字");
            }
            
            // The validity length is parsed whether or not isTimeLimited is set, so a bad value
            // blocks creation either way.
            int lengthtime = 0;
            try
            {
                lengthtime = int.Parse(lengthOfTime);
            }
            catch (Exception)
            {
                errors.Add(121, "有效期必须为整数");
            }

            // The stock is parsed whether or not isQtyLimited is set.
            int stockqty = 0;
            try
            {
                stockqty = int.Parse(stock);
            }
            catch (Exception)
            {
                errors.Add(122,"库存必须为整数");
            }

            

                
                // Creation depends on the table's total count, so entries the caller put in errors
                // before the call also block it.
                if (errors.Count == 0)
                {
                    // create serviceinfo
                    PELNODEX.Model.ServiceInfo serviceinfo = new PELNODEX.Model.ServiceInfo();
                    serviceinfo.UserID = userID;
                    serviceinfo.Price = sprice;        
                    serviceinfo.Title = title;
                    serviceinfo.CategoryID = categoryID;
                    serviceinfo.Description = description;
                    serviceinfo.Instruction = "";
                    // The duration is parsed again from the string. This is only reached when the
                    // earlier parse succeeded, so it gives the same value as duralength.
                    serviceinfo.Duration = Int32.Parse(duration);
                    serviceinfo.Shippable = shippable;
                    // Non-shippable services get a zero charge whatever was entered, and the
                    // other-region charge always copies the native one.
                    serviceinfo.NativeShipCharge = shippable ? ship_charge : 0m;
                    serviceinfo.OtherShipCharge = serviceinfo.NativeShipCharge;
                    serviceinfo.ServiceFrom = serviceFrom;
                    if (isTimeLimited)
                    {
                        // The end date is local time now plus the entered days; for example, 30
                        // gives an end 30 days from now. Untimed services get DateTime.MaxValue.
                        serviceinfo.EndDate = System.DateTime.Now.AddDays(lengthtime);
                    }
                    else
                    {
                        serviceinfo.EndDate = DateTime.MaxValue;
                    }
                    serviceinfo.NeedStock = isQtyLimited;
                    // Stock is kept only when quantity is limited; otherwise it is forced to 0
                    // with NeedStock false.
                    if (isQtyLimited)
                    {
                        serviceinfo.Stock = stockqty;
                    }
                    else
                    {
                        serviceinfo.NeedStock = false;
                        serviceinfo.Stock = 0;
                    }

                    serviceinfo.ExtraFor = "";

                    // A new GUID id is assigned before Add, so the keyword-relation and attachment
                    // rows written there can reference it.
                    serviceinfo.ServiceID = Guid.NewGuid().ToString();
                    // Exceptions from Add propagate to the caller rather than being added to
                    // errors.
                    Add(serviceinfo, keywords, imglist);
                }
            
        }


        /// <summary>
        /// 添加服务及其关键字和图片
        /// </summary>
        /// <param name="serviceinfo">服务实体类</param>
        /// <param name="keywords">关键字</param>
        /// <param name="imglist">图片列表</param>
        public void Add(PELNODEX.Model.ServiceInfo serviceinfo, string[] keywords, List<string> imglist)
        {
            // Mutates its inputs in place. The entity's text fields and each keywords element are
            // replaced by their HTML-encoded forms, and each imglist entry is replaced by its
            // processed path, so callers see these changes afterwards.
            try
            {
                serviceinfo.Title = serviceinfo.Title.HTMLEnCode();
                serviceinfo.Description = serviceinfo.Description.HTMLEnCode();
                serviceinfo.Instruction = serviceinfo.Instruction.HTMLEnCode();
                for (int i = 0; i < keywords.Length; i++)
                {
                    keywords[i] = keywords[i].HTMLEnCode();
                }

                // 检查是否存在相同的keyword
                ArrayList keywordArray = new ArrayList();
                // Duplicates are removed by exact string match after encoding, and empty entries
                // are dropped. For example, {"a","a",""} becomes {"a"}. Lowercasing happens later,
                // so "Tea" and "tea" both survive here and each is inserted as "tea".
                foreach (string k2 in keywords)
                {
                    if (!keywordArray.Contains(k2) && !string.IsNullOrEmpty(k2))
                    {
                        keywordArray.Add(k2);
                    }

                }
                // Images are resized and written to disk before the transaction starts, so a later
                // rollback undoes only database work. A path whose temp file is missing becomes
                // "".
                for (int i = 0; i < imglist.Count; i++)
                {
                    imglist[i] = ImageProcess(imglist[i]);

                }
                // Everything from here to the commit is rolled back by the catch if any step
                // throws.
                daoManager.BeginTransaction();
                // New services always start as InForce, Normal and not deleted, with creation and
                // update times set to now.
                serviceinfo.StatusID = (int)ServiceStatus.InForce;
                serviceinfo.State = (int)mellerexState.Normal;
                serviceinfo.IsDel = (int)mellerexDel.No;
                serviceinfo.CreateDate = DateTime.Now;
                serviceinfo.UpdateDate = DateTime.Now;

                // The service row is inserted before the keyword and attachment rows that refer to
                // its ServiceID.
                dao.Add(serviceinfo);

                foreach (object key in keywordArray)
                {
                    Keyword k = new Keyword();
                    // Keyword content is stored lowercased, and the id returned by AddKey is what
                    // the relation row links to.
                    k.Content =key.ToString().ToLower();
                    string kID = KeywordBLL.Instance.AddKey(k);
                    ServiceKeyRela serviceKeyRela = new ServiceKeyRela();
                    serviceKeyRela.RelaID = Guid.NewGuid().ToString();
                    serviceKeyRela.ServiceID = serviceinfo.ServiceID;
                    serviceKeyRela.KeyID = kID;
                    ServiceKeyRelaBLL.Instance.Add(serviceKeyRela);
                }

                // One attachment row is added per image path, with begin and end dates both set to
                // now.
                foreach (string key in imglist)
                {
                    ServiceAttachment attach = new ServiceAttachment();
                    attach.ServiceID = serviceinfo.ServiceID;
                    attach.ImagePath = key;
                    attach.VideoPath = "";
                    attach.VideoLength = "";
                    attach.State = (int)mellerexState.Normal;
                    attach.IsDel = (int)mellerexDel.No;
                    attach.CreateDate = DateTime.Now;
                    attach.UpdateDate = DateTime.Now;
                    attach.BeginDate = DateTime.Now;
                    attach.EndDate = DateTime.Now;
                    ServiceAttachmentBLL.Instance.Add(attach);
                }

                daoManager.CommitTransaction();
            }

            catch 
            {
                // Rolls back the open transaction and then rethrows the original exception.
                daoManager.RollBackTransaction();
                throw;
            }
        }

        /// <summary>
        /// 更新服务
        /// </summary>
        /// <param name="serviceinfo">服务实体类</param>
        /// <param name="keywords">关键字</param>
        /// <param name="imglist">图片列表</param>
        public void Update(PELNODEX.Model.ServiceInfo serviceinfo, string[] keywords, List<string> imglist)
        {
            // Encodes the entity's text and the keyword strings in place, the same way Add does.
            try
            {
                serviceinfo.Title = serviceinfo.Title.HTMLEnCode();
                serviceinfo.Description = serviceinfo.Description.HTMLEnCode();
                serviceinfo.Instruction = serviceinfo.Instruction.HTMLEnCode();
                for (int i = 0; i < keywords.Length; i++)
                {
                    keywords[i] = keywords[i].HTMLEnCode();
                }
                // 检查关键字输入的重复
                ArrayList keywordArray = new ArrayList();
                foreach (string k2 in keywords)
                {
                    if (!keywordArray.Contains(k2) && !string.IsNullOrEmpty(k2))
                    {
                        keywordArray.Add(k2);
                    }
                }
                // Loads the stored non-video attachments so the submitted paths can be compared
                // with them.
                IList<ServiceAttachment> attachmentList = GetAttachWithoutVideo(serviceinfo.ServiceID);
                // Array snapshots let the nested loop remove items from imglist and attachmentList
                // without disturbing its iteration. Afterwards imglist holds only new paths and
                // attachmentList holds only dropped attachments. For example, stored {A,B} with
                // submitted {B,C} leaves imglist {C} and attachmentList {A}.
                String[] imgArray = imglist.ToArray();
                ServiceAttachment[] attachmentArray = attachmentList.ToArray();
                for (int i = 0; i < imgArray.Length; i++)
                {
                    for (int j = 0; j < attachmentArray.Length; j++)
                    {                       
                        // Matching is an exact string comparison between the raw submitted path
                        // and the stored ImagePath.
                        if (attachmentArray[j].ImagePath == imgArray[i])
                        {
                            imglist.Remove(imgArray[i]);
                            attachmentList.Remove(attachmentArray[j]);
                        }
                    }
                }

                // list进行图片优化处理
                for (int i = 0; i < imglist.Count; i++)
                {
                    // Only the new paths are resized and moved; kept images are left as they are.
                    imglist[i] = ImageProcess(imglist[i]);
                }

                // The entity update, the keyword relinking, the new attachments and the attachment
                // removal all run inside this transaction.
                daoManager.BeginTransaction();
                
                dao.Update(serviceinfo);
                

                // Fetches the service's currently Normal keyword relations.
                Hashtable table = new Hashtable();
                table.Add("serviceID", serviceinfo.ServiceID);
                table.Add("state", (int)mellerexState.Normal);
                IList<ServiceKeyRela> list = ServiceKeyRelaSqlMapDao.Instance.GetListByParameters(table);
                // All current relations are disabled first, and the loop below switches back to
                // Normal those still submitted. For example, old {x,y} and new {y,z}: y is
                // reactivated, z is created, and x stays disabled.
                if (list.Count > 0)
                {
                    table.Clear();
                    table.Add("list", list);
                    ServiceKeyRelaBLL.Instance.DisableList(table);
                }
                    // For each distinct keyword, AddKey gives the key id, and a disabled relation
                    // for this service and key is reused if one exists. Otherwise a fresh relation
                    // with a new GUID is added.
                    foreach (object key in keywordArray)
                    {
                        {
                            Keyword k = new Keyword();
                            // Content is kept as encoded here, without lowercasing.
                            k.Content = key.ToString();
                            string kID = KeywordBLL.Instance.AddKey(k);
                            // The same Hashtable is cleared and refilled for each lookup, so no
                            // keys carry over from the previous query.
                            table.Clear();
                            table.Add("serviceID", serviceinfo.ServiceID);
                            table.Add("keyID", kID);
                            table.Add("state", mellerexState.Disable);
                            ServiceKeyRela serviceKeyRela = new ServiceKeyRela();
                            list = ServiceKeyRelaSqlMapDao.Instance.GetListByParameters(table);
                            if (list.Count > 0)
                            {
                                serviceKeyRela = list[0];
                                serviceKeyRela.State = (int)mellerexState.Normal;
                                ServiceKeyRelaBLL.Instance.Update(serviceKeyRela);
                            }
                            else
                            {
                                serviceKeyRela.RelaID = Guid.NewGuid().ToString();
                                serviceKeyRela.ServiceID = serviceinfo.ServiceID;
                                serviceKeyRela.KeyID = kID;
                                ServiceKeyRelaBLL.Instance.Add(serviceKeyRela);
                            }
                        }
                    }

                ServiceAttachment attach ;
                foreach (string key in imglist)
                {
                    // Empty paths, which ImageProcess returns when a temp file is missing, are
                    // skipped and produce no attachment.
                    if (key != "")
                    {
                        attach = new ServiceAttachment();
                        attach.ServiceID = serviceinfo.ServiceID;
                        attach.ImagePath = key;
                        attach.VideoPath = "";
                        attach.VideoLength = "";
                        attach.State = (int)mellerexState.Normal;
                        attach.IsDel = (int)mellerexDel.No;
                        attach.CreateDate = DateTime.Now;
                        attach.UpdateDate = DateTime.Now;
                        attach.BeginDate = DateTime.Now;
                        attach.EndDate = DateTime.Now;
                        ServiceAttachmentBLL.Instance.Add(attach);
                    }
                }

                // save removed attachmentlist, last, so a failed step above keeps the attachments
                ServiceAttachmentBLL.Instance.RemoveAttachment(attachmentList);
                // Committed only after the attachment removal, so any earlier failure rolls
                // everything back, including the entity update.
                daoManager.CommitTransaction();
            }
            catch
            {                
                daoManager.RollBackTransaction();
                throw;

            }
        }


        /// <summary>
        /// Returns the service's attachments that have IsVideo false.
        /// </summary>
        public IList<ServiceAttachment> GetAttachWithoutVideo(string serviceID)
        {
            try
            {
                Hashtable table = new Hashtable();
                table.Add("ServiceID", serviceID);
                table.Add("IsVideo", false);
                return ServiceAttachmentSqlMapDao.Instance.GetListByParameters(table);

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据实体数据更新服务信息
        /// </summary>
        public void UpdateServiceInfo(ServiceInfo serviceinfo)
        {
            try
            {
                // Plain row update, with no encoding, no keyword handling and no attachment
                // handling.
                dao.Update(serviceinfo);
            }
            catch (Exception)
            {

                throw;
            }
        }





        /// <summary>
        /// 依据sql语句的where条件进行分页
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="FieldList">字段列表，使用 , 分割；
        ///* 表示所有字段</param>
        /// <param name="PrimaryKey">主键</param>
        /// <param name="Where">Where 条件</param>
        /// <param name="Order">排序方式；该方法使用 Order ，而不
        /// 是 Order By</param>
        /// <param name="SortType">排序类型： 0 降序， 1 升序， 2 时间降序， 3 时间升序</param>
        /// <param name="RecorderCount">记录条数</param>
        /// <param name="PageSize">分页数量，每页显示的数据条数</param>
        /// <param name="PageIndex">页码:从1开始</param>
        /// <param name="TotalCount">总记录条数</param>
        /// <param name="TotalPageCount">总页数</param>
        /// <returns>分页列表</returns>
        public IList<ServiceInfo> GetServiceInfoListPage(
            string TableName, string FieldList, string PrimaryKey,
            string Where, string Order, int SortType, int RecorderCount,
            int PageSize, int PageIndex, ref int TotalCount,
            ref int TotalPageCount)
        {

            try
            {
                // TotalCount and TotalPageCount go into the map and are read back after the DAO
                // call. This relies on the DAO overwriting those entries. If it does not, the
                // input values come back, and a null entry converts to 0.
                Hashtable table = new Hashtable();
                table.Add("TableName", TableName);
                table.Add("FieldList", FieldList);
                table.Add("PrimaryKey", PrimaryKey);
                table.Add("Where", Where);
                table.Add("Order", Order);
                table.Add("SortType", SortType);
                table.Add("RecorderCount", RecorderCount);
                table.Add("PageSize", PageSize);
                table.Add("PageIndex", PageIndex);
                table.Add("TotalCount", TotalCount);
                table.Add("TotalPageCount", TotalPageCount);
                IList<ServiceInfo> serviceInfos = dao.GetServiceInfoListPage(table);
                TotalCount = Convert.ToInt32(table["TotalCount"]);
                TotalPageCount = Convert.ToInt32(table["TotalPageCount"]);
                return serviceInfos;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 依据sql语句的where条件进行分页
        /// </summary>
        /// <param name="pager">NetPager类</param>
        /// <returns>分页列表</returns>
        public IList<ServiceInfo> GetServiceInfoListPage(NetPager pager)
        {
            try
            {
                // The DAO fills the pager's totals; GetPagedServiceInfo reads TotalCount from the
                // pager after this returns.
                return dao.GetServiceInfoListPage(pager);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据ServiceID获取关键字列表
        /// </summary>
        /// <param name="serviceID"> 服务ID</param>
        /// <returns> 关键字列表,使用逗号分开</returns>
        public string GetTagList(string serviceID)
        {
            try
            {
                string result = "";
                // The first argument to GetKeysByServiceID is passed as null.
                IList<ServiceKeyRela> keyList=ServiceKeyRelaBLL.Instance.GetKeysByServiceID(null, serviceID);

                // Joins keywords with commas and no spaces. For example, "a" and "b" give "a,b",
                // and an empty list gives "".
                foreach (ServiceKeyRela keyrela in keyList)
                {
                    if (result == "")
                        result = keyrela.Keyword;
                    else
                        result = result + "," + keyrela.Keyword;
                }
                return result;
            }
            catch
            {
                throw;

            }
        }
        
        /// <summary>
        /// 改变serviceinfo的状态
        /// </summary>
        /// <param name="serviceID"> serviceID</param>
        /// <param name="statusID"> 状态ID</param>
        public void ChangeStatus(string serviceID, int statusID)
        {
            try
            {
                // The freshly constructed object is immediately replaced by the stored row. The
                // whole row is then written back with only StatusID changed.
                ServiceInfo serviceinfo = new ServiceInfo();
                serviceinfo = GetDetail(serviceID);
                serviceinfo.StatusID = statusID;
                dao.Update(serviceinfo);
            }
            catch
            {
                throw;
            }
            
        }

        /// <summary>
        /// 获取他人关于此商品的列表
        /// </summary>
        /// <param name="topCount">选取列数</param>
        /// <param name="userId">userId</param>
        /// <param name="serviceId">serviceId</param>
        /// <returns></returns>
        public IList<PELNODEX.Model.ServiceInfo> GetUserServiceElseByUserId(string topCount, string userId,string serviceId)
        {
            try
            {
                // The top count is passed as the caller's string. The other filters limit results
                // to InForce, Normal, non-deleted services.
                Hashtable table = new Hashtable();
                table.Add("TopCounts", topCount);
                table.Add("UserID", userId);
                table.Add("ServiceID",serviceId);
                table.Add("StatusID", Convert.ToInt32(ServiceStatus.InForce));
                table.Add("State", Convert.ToInt32(mellerexState.Normal));
                table.Add("IsDel", Convert.ToInt32(mellerexDel.No));
                IList<PELNODEX.Model.ServiceInfo> list = dao.GetUserServiceElseByUserId(table);
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Matches the given status id exactly, and only for Normal, non-deleted services.
        /// </summary>
        public IList<ServiceInfo> GetServiceListByUserId(string userId,int statusId)
        {
            try
            {
                Hashtable table = new Hashtable();
                table.Add("UserID", userId);
                table.Add("StatusID", statusId);
                table.Add("State", Convert.ToInt32(mellerexState.Normal));
                table.Add("IsDel", Convert.ToInt32(mellerexDel.No));
                IList<ServiceInfo> list = dao.GetServiceListByUserId(table);
                return list;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 根据用户ID获得用户的信用值
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns></returns>
        public int GetUserScoreByUserId(string userId)
        {
            try
            {
                //好评之和*好评分值
                int goodrate = dao.GetGoodRateSumByUserId(userId)*new MellerexLevelBLL().GoodRateScore;
                //差评之和*差评分值
                int badrate = dao.GetBadRateSumByUserId(userId) * new MellerexLevelBLL().BadRateScore;
                //非法方式关闭之和*非法方式关闭分值
                int forceclose = OrderInfoBLL.Instance.GetForceClosedOrderInfoCountBySeller(userId)*new MellerexLevelBLL().ForceScore;
                return goodrate + badrate + forceclose;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据用户ID获得好评数
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>好评数</returns>
        public int GetGoodRateSumByUserId(string userId)
        {
            try
            {
                int count = dao.GetGoodRateSumByUserId(userId);
                return count;
            }
            catch
            {
                throw;
            }
        }
         /// <summary>
        /// 根据用户ID获得差评数
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>差评数</returns>
        public int GetBadRateSumByUserId(string userId)
        {
            try
            {
                int count = dao.GetBadRateSumByUserId(userId);
                return count;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据用户ID获得累积评分数
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>累积评分数</returns>
        public int GetRateSumByUserId(string userId)
        {
            // Makes two separate DAO queries and adds the good and bad counts.
            return GetGoodRateSumByUserId(userId) + GetBadRateSumByUserId(userId);    
        }

        /// <summary>
        /// 根据收藏列表返回服务列表
        /// </summary>
        /// <param name="list">收藏列表</param>
        /// <returns>服务列表</returns>
        public IList<ServiceInfo> GetServiceByFavoriteList(IList<Favorite> list)
        {
            try
            {
                // An empty favorites list returns null rather than an empty list, so callers must
                // check for null.
                if (list.Count > 0)
                {
                    Hashtable table = new Hashtable();
                    table.Add("List", list);
                    // The favorites are passed under the key List to the same DAO query that
                    // GetListByParameters uses.
                    return dao.GetListByParameters(table);
                    
                }
                else
                    return null;
            }
            catch
            {
                throw;
            }
        }

        // 此方法忽略服务图片未审核和用户未激活的情况。排序包括随机排序
        public IList<ServiceInfo> GetPagedServiceInfo(string category, string key, string order, string username, int hasvideo, int mode, int pageindex, int pagesize, ref int recordcount)
        {
            // Combines a WHERE string from QueryParameter, an ORDER string chosen by name, and an
            // optional keyword join, then runs one paged query.
            try
            {
                // where
                string strWhere = QueryParameter(category, username, hasvideo, mode);

                // order
                string strOrder = "CreateDate desc,StatusID desc,ServiceID desc";     //默认次序，综合
                // Null, empty or unrecognized order names keep the default newest-first order.
                // Every order ends with ServiceID desc, so rows with equal values sort in a fixed
                // sequence.
                if (!string.IsNullOrEmpty(order))
                {
                    switch (order)
                    {
                        case "Random":
                            // newid() gives a new random order on each query.
                            strOrder = "newid(),StatusID desc,CreateDate desc,ServiceID desc";
                            break;
                        case "Newest":
                            strOrder = "CreateDate desc,StatusID desc,ServiceID desc";    //最新发布，综合项没用了
                            break;
                        case "Popularity":   //人气排序，浏览数
                            strOrder = "ViewCount desc,StatusID desc,CreateDate desc,ServiceID desc";
                            break;
                        case "Rating":   //信誉排序，好评
                            strOrder = "GoodRating desc,StatusID desc,CreateDate desc,ServiceID desc";
                            break;
                        case "Hotsale":   //热持销售，成交数
                            strOrder = "SalesCount desc,StatusID desc,CreateDate desc,ServiceID desc";
                            break;
                    }
                }
                // pager
                NetPager pager = new NetPager();
                // With a keyword, the content must match an existing Keyword exactly. An unknown
                // keyword returns null and leaves recordcount unchanged.
                if (!string.IsNullOrEmpty(key))  //默认为空字符串，给标题输入的关键字
                {
                    Keyword keyword = KeywordBLL.Instance.GetDetailByContent(key);
                    if (keyword != null)
                    {
                        // Pages over a derived table of services linked to that keyword. Single
                        // quotes in the content are doubled so it stays inside the SQL literal.
                        pager.TableName = "(select a.* from ServiceInfo a right join ServiceKeyRela b on a.ServiceID=b.ServiceID inner join Keyword c on b.KeyID=c.KeyID where Content='" + (keyword.Content ?? "").Replace("'", "''") + "') as Temp";
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    pager.TableName = "ServiceInfo";
                }
                pager.PageIndex = pageindex;
                pager.PrimaryKey = "ServiceID";
                pager.Where = strWhere;
                pager.Order = strOrder;
                // Multi sort type matches the multi-column Order string above.
                pager.SortType = (int)NetPager.SqlSortType.Multi;
                pager.PageSize = pagesize;
                //获得列表
                IList<ServiceInfo> list = GetServiceInfoListPage(pager);
                // The caller's record count comes from the totals the DAO wrote into the pager.
                recordcount = pager.TotalCount;
                return list;
            }
            catch
            {

                throw;
            }
        }

        /// <summary>
        /// 整理服务查询条件
        /// </summary>
        /// <param name="category">服务类别</param>
        /// <param name="username">用户ID</param>
        /// <param name="hasvideo">0忽略视频查询，1查询有视频的服务，2查询没视频的服务</param>
        /// <param name="mode">0只查询不忽略服务列表状态的服务，1查询进行中的服务（忽略未激活的用户提供的服务），2查询全部没删除的服务，3查询全部服务</param>
        /// <returns>where条件</returns>
        private string QueryParameter(string category, string username, int hasvideo, int mode)
        {
            // Returns a SQL condition string. Any condition that cannot be met is returned early
            // as a clause containing 1!=1, which matches no rows.
            try
            {
                string result = "";
                // Mode 1 gives InForce or higher, Normal and not deleted; mode 2 gives Normal and
                // not deleted; mode 3 gives everything. Mode 0, like any other value, returns
                // "1!=1".
                switch (mode)
                {
                    case 1:   //只有mode是1的时候进行中的服务，即进入网站首页的服务展示；
                        result = "StatusID>=" + Convert.ToInt32(ServiceStatus.InForce).ToString() + " and State=" + Convert.ToInt32(mellerexState.Normal) + " and IsDel=" + Convert.ToInt32(mellerexDel.No);
                        break;
                    case 2:
                        result = "State=" + Convert.ToInt32(mellerexState.Normal) + " and IsDel=" + Convert.ToInt32(mellerexDel.No);
                        break;
                    case 3:
                        result = "1=1";
                        break;
                    default:
                        result = "1!=1";
                        return result;
                }


                ServiceCategory serCategory;
                // A category is looked up by id or code. An unknown one appends " and 1!=1" and
                // returns at once, so the user and video filters are never added.
                if (!string.IsNullOrEmpty(category))
                {
                    serCategory = ServiceCategoryBLL.Instance.GetCategoryByIDOrCode(category);
                    if (serCategory != null)
                    {
                        result = result + " and CategoryID='" + serCategory.CategoryID + "'";
                    }
                    else
                    {
                        result += " and 1!=1";
                        return result;
                    }
                }

                UserInfo userInfo;
                // The user name is turned into a UserID filter. An unknown name appends " and
                // 1!=1" and returns early.
                if (!string.IsNullOrEmpty(username))
                {
                    userInfo = UserInfoBLL.Instance.GetDetailByName(username);
                    if (userInfo != null)
                    {
                        result = result + " and UserID='" + userInfo.UserID + "'";
                    }
                    else
                    {
                        result += " and 1!=1";
                        return result;
                    }
                }

                // hasvideo 0 adds no filter, 1 keeps services with HasVideo=1, 2 keeps those with
                // HasVideo=0, and any other value matches nothing.
                switch (hasvideo) 
                {
                    case 0:
                        break;
                    case 1:
                        result += " and HasVideo=1";
                        break;
                    case 2:
                        result += " and HasVideo=0";
                        break;
                    default:
                        result += " and 1!=1";
                        return result;
                }

                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 图片入库内部处理函数
        /// </summary>
        /// <param name="imgpath">图片路径</param>
        /// <returns>新的图片地址</returns>
        public string ImageProcess(string imgpath)
        {
            // The main image fits within 450 by 450 and the thumbnail within 75 by 75.
            int imageHeight = 450;
            int imageWidth = 450;
            int thumbHeight = 75;
            int thumbWidth = 75;
            try
            {
                // MapPath goes through HttpContext.Current, so this only works during a web
                // request. A missing temp file returns "" instead of throwing.
                if (File.Exists(HttpContext.Current.Server.MapPath(imgpath)))
                {

                    // The stored path drops the /Temp/ segment and switches to a .jpg extension.
                    // For example, "/Upload/Temp/a.png" becomes "/Upload/a.jpg".
                    string imagePath = Path.ChangeExtension(imgpath.Replace("/Temp/", "/"), ".jpg");
                    string previewPath = GetImagePreview(imagePath);
                    string thumbPath = GetImageThumb(imagePath);
                    // Both resize calls read the original temp file. The first writes the main
                    // image and its preview; the second writes only the thumbnail, so its preview
                    // argument is null.
                    PELNODEX.Common.ImageProcess.ImageToProperSize(imgpath, imageWidth, imageHeight, imagePath, previewPath);
                    PELNODEX.Common.ImageProcess.ImageToProperSize(imgpath, thumbWidth, thumbHeight, thumbPath, null);
                    return imagePath;
                }
                else
                {
                    return "";
                }

            }
            catch
            {

                throw;
            }

        }

        /// <summary>
        /// Returns a status string instead of throwing. "100" means success; otherwise it is the
        /// refusal message with the order count, or an exception's message.
        /// </summary>
        public string DeleteService(ServiceInfo service)
        {
            try
            {
                // Paid orders, those still in the seller's queue, are counted. Any positive count
                // blocks the delete and returns a message that includes the count.
                int count = OrderItemBLL.Instance.GetOrderItemQuantityCountByCondition(service.ServiceID, (int)OrderState.Paid);
                if (count > 0)
                {
                    return "有" + count.ToString() + "个订单在队列中，不可删除";
                }
                else
                {
                    // The service is soft-deleted by setting IsDel and updating the row.
                    service.IsDel = (int)mellerexDel.Del;
                    ServiceInfoBLL.Instance.Update(service);
                    // Each unpaid order for the service is force-closed, and its buyer gets a
                    // system bulletin tied to that order id.
                    IList<OrderInfo> list = OrderInfoBLL.Instance.GetOrderInfoByServiceIdAndStatusId(service.ServiceID, Convert.ToInt32(OrderState.NotPaid));
                    foreach (OrderInfo order in list)
                    {
                        order.StatusID = Convert.ToInt32(OrderState.ForceClosed);
                        OrderInfoBLL.Instance.Update(order);
                        //订单强制关闭
                        BulletinBLL.Instance.AddBulletin("订单提示", "此服务已关闭", order.Buyer, false, Convert.ToInt32(bulletinStatus.SystemBT), order.OrderID);
                    }
                    return "100";
                }
            }
            catch (Exception e)
            {
                // Any exception is turned into its message string, so callers must check the
                // returned text rather than catch errors.
                return e.Message;
            }
        }

        // 只查询前台展示的服务，即进行中的服务
        /// <summary>
        /// 根据标题模糊匹配服务
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="count">结果列数</param>
        /// <returns></returns>
        public IList<ServiceInfo> GetListWhereTitleLike(string title, int count)
        {
            try
            {
                // An empty title or a count of zero or less returns null. Otherwise the title is
                // wrapped in % for a contains match, so any % or _ in it also act as LIKE
                // wildcards.
                if (!string.IsNullOrEmpty(title) && count > 0)
                {
                    Hashtable table = new Hashtable();
                    table.Add("title", "%" + title + "%");
                    table.Add("topCount", count);
                    // Only InForce, Normal, non-deleted services are searched.
                    table.Add("statusID", (int)ServiceStatus.InForce);
                    table.Add("state", (int)mellerexState.Normal);
                    table.Add("isDel", (int)mellerexDel.No);
                    return dao.GetListByTitleOrDesc(table);
                }
                else
                    return null;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// 根据描述模糊匹配服务
        /// </summary>
        /// <param name="description">描述</param>
        /// <param name="count">结果列数</param>
        /// <returns></returns>
        public IList<ServiceInfo> GetListWhereDescLike(string description, int count)
        {
            try
            {
                // Same rules as the title search, but sent under the description key to the same
                // DAO query.
                if (!string.IsNullOrEmpty(description) && count > 0)
                {
                    Hashtable table = new Hashtable();
                    table.Add("description", "%" + description + "%");
                    table.Add("topCount", count);
                    table.Add("statusID", (int)ServiceStatus.InForce);
                    table.Add("state", (int)mellerexState.Normal);
                    table.Add("isDel", (int)mellerexDel.No);
                    return dao.GetListByTitleOrDesc(table);
                }
                else
                    return null;
            }
            catch
            {
                throw;
            }

        }


        /// <summary>
        /// 检查title是否合法
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="serviceid">服务id</param>
        /// <returns>检查结果</returns>
        public bool TitleExists(string title, string serviceid)
        {
            try
            {
                // Looks up by encoded title. With no service id, any match counts as a clash. With
                // an id, only a match on a different service counts. For example, editing S1 with
                // S1's own title returns false, and using S2's title returns true.
                PELNODEX.Model.ServiceInfo model = GetDetailByTitle(title);
                // 如果是现有Title，则serviceid一定不为空;如果是新Title，则serviceid一定为空
                if (string.IsNullOrEmpty(serviceid))
                {
                    return (model != null);
                }
                else
                {
                    return (model != null && model.ServiceID != serviceid);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Cuts the title to length characters and appends "..."; for example, "abcdefgh" with 5
        /// gives "abcde...". A title of exactly length characters is returned unchanged, and a
        /// negative length makes Substring throw.
        /// </summary>
        public object SubTitle(string title, int length)
        {
            if (title.Length > length)
            {
                return title.Substring(0, length) + "...";
            }
            else
            {
                return title;
            }
        }
    }
}
