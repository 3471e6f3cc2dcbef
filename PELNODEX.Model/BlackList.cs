/*
 * Records that one user has listed another user, with a soft-delete flag, an integer state and
 * four dates. It is a serializable entity whose properties pass values straight through to private
 * fields and check nothing.
 */
using System;

namespace PELNODEX.Model
{
	/// <summary>
	/// 黑名单数据实体
	/// </summary>
	[Serializable]
	public class BlackList
	{
		#region Private Members
		private string	_listid;
		private string	_userid;
		/// <summary>
		/// The listed user is stored as a string next to UserID; nothing here stops the two from
		/// being equal, empty or duplicated across records.
		/// </summary>
		private string	_blackuser;
		private int		_isdel;
		private int		_state;
		/// <summary>
		/// Each date starts at 1 January 1900, parsed from text whenever an instance is created.
		/// </summary>
		private DateTime	_createdate = DateTime.Parse("1900-1-1");
		private DateTime	_updatedate = DateTime.Parse("1900-1-1");
		private DateTime	_begindate	= DateTime.Parse("1900-1-1");
		private DateTime	_enddate	= DateTime.Parse("1900-1-1");

		#endregion Private Members
		#region Publich Properties
		public string ListID
		{
			get {return _listid;}
			set {_listid = value;}
		}
		public string UserID
		{
			get {return _userid;}
			set {_userid = value;}
		}
		public string BlackUser
		{
			get {return _blackuser;}
			set {_blackuser = value;}
		}
		public int IsDel
		{
			get {return _isdel;}
			set {_isdel = value;}
		}
		public int State
		{
			get {return _state;}
			set {_state = value;}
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
