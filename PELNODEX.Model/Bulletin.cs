/*
 * Describes one announcement: its title, body text, target user, read flag, alert flag, a redirect
 * id, a status, a soft-delete flag and four dates. It is a serializable entity whose properties
 * read and write fields through this, with no checks.
 */
using System;

namespace PELNODEX.Model 
{
	/// <summary>
	/// 公告数据实体
	/// </summary>
	[Serializable]	
	public class Bulletin 
	{
		#region Private Members
		private string bulletinID;
		private string title;
		private string bulletinContent;
		private string userID;
		/// <summary>
		/// Both flags start false, so a new bulletin counts as unread and shows no alert until set
		/// otherwise.
		/// </summary>
		private bool isRead;
		private bool showAlert;
		private string redirectID;
		/// <summary>
		/// statusID and isDel are independent ints that default to 0; no values are enforced here.
		/// </summary>
		private int statusID;
		private int isDel;
		/// <summary>
		/// Unlike the other entities here, these dates have no initializer and so start at
		/// DateTime.MinValue (year 1), not 1900. Code that tests for an unset date must allow for
		/// that difference.
		/// </summary>
		private DateTime createDate;
		private DateTime updateDate;
		private DateTime beginDate;
		private DateTime endDate;


		#endregion Private Members
		#region Publich Properties

		public string BulletinID
		{
			get { return this.bulletinID; }
			set { this.bulletinID = value; }
		}

		public string Title
		{
			get { return this.title; }
			set { this.title = value; }
		}

		public string BulletinContent
		{
			get { return this.bulletinContent; }
			set { this.bulletinContent = value; }
		}

		public string UserID
		{
			get { return this.userID; }
			set { this.userID = value; }
		}

		public bool IsRead
		{
			get { return this.isRead; }
			set { this.isRead = value; }
		}

		public bool ShowAlert
		{
			get { return this.showAlert; }
			set { this.showAlert = value; }
		}

		public string RedirectID
		{
			get { return this.redirectID; }
			set { this.redirectID = value; }
		}

		public int StatusID
		{
			get { return this.statusID; }
			set { this.statusID = value; }
		}

		public int IsDel
		{
			get { return this.isDel;}
			set { this.isDel = value; }
		}

		public DateTime CreateDate
		{
			get { return this.createDate; }
			set { this.createDate = value; }
		}

		public DateTime UpdateDate
		{
			get { return this.updateDate; }
			set { this.updateDate = value; }
		}

		public DateTime BeginDate
		{
			get { return this.beginDate; }
			set { this.beginDate = value; }
		}

		public DateTime EndDate
		{
			get { return this.endDate; }
			set { this.endDate = value; }
		}


		#endregion Publich Properties
	}
}
