/*
 * Describes one request: its id, the requesting user (as both an id string and a UserInfo object),
 * a category name, a title, a description, a price, a source, a status, a state, a soft-delete
 * flag and four dates. It is serializable, and its properties store values directly without
 * checks.
 */
using System;

namespace PELNODEX.Model
{
	/// <summary>
	/// 需求数据实体
	/// </summary>
	[Serializable]
	public class RequestInfo
	{
		#region Private Members
		private string	_requestid;
		private string	_userid;
		private string	_categoryname;
		private string	_title;
		private string	_description;
        /// <summary>
        /// Runtime serialization of a RequestInfo also serializes the referenced UserInfo, so that
        /// type must be serializable as well for this to work.
        /// </summary>
        UserInfo user;
        /// <summary>
        /// price starts at 0, and this class places no sign or range rule on it.
        /// </summary>
        decimal price;
		private string	_requestfrom;
		private int		_statusid;
		private int		_state;
		private int		_isdel;
		/// <summary>
		/// Dates default to 1 January 1900, parsed from text on each new instance.
		/// </summary>
		private DateTime	_createdate = DateTime.Parse("1900-1-1");
		private DateTime	_updatedate = DateTime.Parse("1900-1-1");
		private DateTime	_begindate	= DateTime.Parse("1900-1-1");
		private DateTime	_enddate	= DateTime.Parse("1900-1-1");

		#endregion Private Members

        #region Publich Properties

        /// <summary>
        /// User and UserID are set separately. Assigning one does not update the other, so they can
        /// disagree if a caller sets only one.
        /// </summary>
        public UserInfo User
        {
            get { return this.user; }
            set { this.user = value; }
        }

        #endregion Publich Properties

		#region Publich Properties
		public string RequestID
		{
			get {return _requestid;}
			set {_requestid = value;}
		}
		public string UserID
		{
			get {return _userid;}
			set {_userid = value;}
		}
		public string CategoryName
		{
			get {return _categoryname;}
			set {_categoryname = value;}
		}
		public string Title
		{
			get {return _title;}
			set {_title = value;}
		}
		public string Description
		{
			get {return _description;}
			set {_description = value;}
		}

        public decimal Price
        {
            get { return this.price; }
            set { this.price = value; }
        }

		public string RequestFrom
		{
			get {return _requestfrom;}
			set {_requestfrom = value;}
		}
		public int StatusID
		{
			get {return _statusid;}
			set {_statusid = value;}
		}
		public int State
		{
			get {return _state;}
			set {_state = value;}
		}
		public int IsDel
		{
			get {return _isdel;}
			set {_isdel = value;}
		}
		public DateTime CreateDate
		{
			get {return _createdate;}
			set {_createdate = value;}
		}
		public DateTime UpdateDate
		{
			get {return _updatedate;}
			set {_updatedate = value;}
		}
		public DateTime BeginDate
		{
			get {return _begindate;}
			set {_begindate = value;}
		}
		public DateTime EndDate
		{
			get {return _enddate;}
			set {_enddate = value;}
		}

		#endregion Publich Properties
	}
}
