/*
 * Turns a mapped ServiceInfo row into a full service. It attaches the owner, category name,
 * attachments, keyword texts and extra services, each loaded through another DAO. GetFullList
 * collects each filled-out row into servicelist. ParseFullJson instead serializes each one into
 * the json buffer. ServiceInfoSqlMapDao passes GetFullList as its row callback and also calls
 * GetFullService directly from GetDetail. When the owner or category is missing, GetFullService
 * deletes the service through ServiceInfoSqlMapDao and returns null, so completing a row can
 * remove it from storage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PELNODEX.Model;
using PELNODEX.DAL.Dao;
using System.Collections;
using Newtonsoft.Json;

namespace PELNODEX.DAL.Handler
{
	/// <summary>
	/// 服务信息构造类
	/// </summary>
	public class ServiceHandler
	{
		/// <summary>
		/// Filled by GetFullList. A new handler per query keeps this list limited to that query's
		/// rows.
		/// </summary>
		public IList<ServiceInfo> servicelist = new List<ServiceInfo>();
	  /// <summary>
	  /// Filled by ParseFullJson. Each call appends directly after the previous text, with no
	  /// separator and no enclosing array brackets.
	  /// </summary>
	  public StringBuilder json = new StringBuilder();
		/// <summary>
		/// Row callback: rows that come back null, because they are null, ownerless or have no
		/// category, are not added.
		/// </summary>
		public void GetFullList(object sender, object parameterObj, IList list)
		{
		  ServiceInfo service = GetFullService(sender);
      if (service != null)
        servicelist.Add(service);
		}

	  public void ParseFullJson(object sender, object parameterObj, IList list)
	  {
      // A null result from GetFullService is serialized by Json.NET as the text null, so it is
      // still appended.
      json.Append(JsonConvert.SerializeObject(GetFullService(sender)));
    }

		/// <summary>
		/// Loads the owner, category, up to 4 attachments, up to 10 keywords and extras for one
		/// service; returns null for null input, and deletes the service and returns null when its
		/// owner or category is missing.
		/// </summary>
		public ServiceInfo GetFullService(Object sender)
		{
			try
			{
				if (sender != null)
				{
					// A row that is not a ServiceInfo throws InvalidCastException, which is
					// wrapped below.
					ServiceInfo service = (ServiceInfo)sender;

					UserInfo user = new UserInfo();
					user.UserID = service.UserID;
					UserInfo owner = UserInfoSqlMapDao.Instance.GetDetail(user);
					if (owner != null)
					{
						service.User = owner;
						service.UserName = service.User.UserName;
					}
					else
					{
						//找不到用户时删除该服务
						ServiceInfoSqlMapDao.Instance.Delete(service);
						// Returning null makes GetFullList skip this row and makes
						// ServiceInfoSqlMapDao.GetDetail return null.
						return null;
					}

					ServiceCategory servicecategory = new ServiceCategory();
					servicecategory.CategoryID = service.CategoryID;
					ServiceCategory category = ServiceCategorySqlMapDao.Instance.GetDetail(servicecategory);
					if (category != null)
					{
						service.CategoryName = category.CategoryName;
					}
					else
					{
						// A missing category also deletes the service.
						ServiceInfoSqlMapDao.Instance.Delete(service);
						// The service has already been deleted, and null tells callers to drop it.
						return null;
					}

					// One Hashtable is reused for three lookups and cleared between them, so keys
					// from one query do not leak into the next.
					Hashtable parameters = new Hashtable();
					parameters.Add("TopCount", 4);
					parameters.Add("ServiceID", service.ServiceID);
					parameters.Add("State", 1);
					IList<ServiceAttachment> attlist = ServiceAttachmentSqlMapDao.Instance.GetListByParameters(parameters);
					service.AttachList = attlist;
					// Clears the attachment keys before the keyword relation query.
					parameters.Clear();
					parameters.Add("TopCounts", 10);
					parameters.Add("serviceID", service.ServiceID);
					parameters.Add("state", 1);
					IList<ServiceKeyRela> relalist = ServiceKeyRelaSqlMapDao.Instance.GetListByParameters(parameters);

					// One Keyword key object is reused, with only KeyID changing on each loop
					// pass.
					Keyword key = new Keyword();
					IList<string> keywords = new List<string>();
					foreach (ServiceKeyRela rela in relalist)
					{
						key.KeyID = rela.KeyID;
						// A related keyword that no longer exists is left out.
						Keyword found = KeywordSqlMapDao.Instance.GetDetail(key);
						if (found != null)
							keywords.Add(found.Content);
					}
					// Keyword texts are in relation order, and relations whose keyword lookup gave
					// null are skipped.
					service.KeyWords = keywords;
					// Cleared again so only the extra-service keys below are sent.
					parameters.Clear();
					parameters.Add("serviceID", service.ServiceID);
					parameters.Add("state", 1);
					parameters.Add("isDel", 0);
					IList<ExtraService> extraservicelist = ExtraServiceSqlMapDao.Instance.GetListByParameters(parameters);
					service.ExtraList = extraservicelist;
				  return service;
				}
        else
        {
				  return null;
        }
			}
			catch (Exception e)
			{
				// Any failure, including a failed delete, is wrapped with the handler name, and
				// the original is kept as the inner exception.
				throw new Exception("Error executing ServiceHandler,  Cause: " + e.Message, e);
			}
		}
	}
}
