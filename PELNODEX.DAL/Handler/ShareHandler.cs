/*
 * Fills out WorksShare rows as they are read: it attaches the owning user and the related full
 * service, then collects the shares in sharelist. WorksShareSqlMapDao.GetPagedShare passes
 * GetFullList as its row callback. The service is fetched through ServiceInfoSqlMapDao.GetDetail,
 * which can delete a service whose owner or category is missing and then returns null.
 */
using System;
using System.Collections.Generic;
using PELNODEX.Model;
using PELNODEX.DAL.Dao;
using System.Collections;

namespace PELNODEX.DAL.Handler
{
	public class ShareHandler
	{
		public IList<WorksShare> sharelist = new List<WorksShare>();
		public void GetFullList(object sender, object parameterObj, IList list)
		{
			WorksShare share = GetFullObject(sender);
			// Only null rows are skipped. Shares whose owner or service is missing are still
			// added.
			if (share != null)
				sharelist.Add(share);
		}

		public WorksShare GetFullObject(Object sender)
		{
			try
			{
				if (sender != null)
				{
					WorksShare share = (WorksShare)sender;
					UserInfo user = new UserInfo();
					user.UserID = share.UserID;
					UserInfo owner = UserInfoSqlMapDao.Instance.GetDetail(user);
					// Assigned even when the lookup finds no user, so User can be null.
					share.User = owner;
					Hashtable ht = new Hashtable();
					ht.Add("ServiceID", share.ServiceID);
					// Null when no service matches, or when GetDetail has deleted a service whose
					// owner or category is missing.
					share.ServiceInfo = ServiceInfoSqlMapDao.Instance.GetDetail(ht);
					return share;
				}
				else
				{
					return null;
				}

			}
			catch (Exception e)
			{
				// Wraps any failure, such as a row that is not a WorksShare, and keeps the
				// original as the inner exception.
				throw new Exception("Error executing ShareHandler,  Cause: " + e.Message, e);
			}
		}
	}
}
