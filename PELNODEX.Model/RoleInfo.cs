/*
 * Holds a role's id and name with a soft-delete flag, an integer state and four dates. It is a
 * serializable entity whose properties pass values to private fields with no validation.
 */
using System;

namespace PELNODEX.Model
{
	/// <summary>
	/// 角色数据实体
	/// </summary>
	[Serializable]
	public class RoleInfo
	{
		#region Private Members
		private string	_roleid;
		private string	_rolename;
		/// <summary>
		/// IsDel and State both start at 0, and this class gives no allowed range for either.
		/// </summary>
		private int		_isdel;
		private int		_state;
		/// <summary>
		/// Dates start at 1 January 1900, parsed from text per instance rather than left at
		/// DateTime.MinValue.
		/// </summary>
		private DateTime	_createdate = DateTime.Parse("1900-1-1");
		private DateTime	_updatedate = DateTime.Parse("1900-1-1");
		private DateTime	_begindate	= DateTime.Parse("1900-1-1");
		private DateTime	_enddate	= DateTime.Parse("1900-1-1");

		#endregion Private Members
		#region Publich Properties
		public string RoleID
		{
			get {return _roleid;}
			set {_roleid = value;}
		}
		public string RoleName
		{
			get {return _rolename;}
			set {_rolename = value;}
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
