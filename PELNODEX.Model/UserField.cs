/*
 * Holds one user's profile details (industry, education, income, marriage and hobby) linked by
 * UserID, with a soft-delete flag, a state and four dates. It is a serializable entity whose
 * properties store values unchanged.
 */
using System;

namespace PELNODEX.Model
{
	/// <summary>
	/// 用户专业字段数据实体
	/// </summary>
	[Serializable]
	public class UserField
	{
		#region Private Members
		private string	_fieldid;
		private string	_userid;
		/// <summary>
		/// These profile values are free-form strings that start as null. No list of allowed values
		/// is enforced, so income, for example, is not parsed as a number.
		/// </summary>
		private string	_industry;
		private string	_education;
		private string	_income;
		/// <summary>
		/// The field and its Marrige property keep this spelling, and runtime serialization records
		/// the private field under this name.
		/// </summary>
		private string	_marrige;
		private string	_hobby;
		private int		_isdel;
		private int		_state;
		/// <summary>
		/// Dates default to 1 January 1900, parsed from text each time an instance is built.
		/// </summary>
		private DateTime	_createdate = DateTime.Parse("1900-1-1");
		private DateTime	_updatedate = DateTime.Parse("1900-1-1");
		private DateTime	_begindate	= DateTime.Parse("1900-1-1");
		private DateTime	_enddate	= DateTime.Parse("1900-1-1");

		#endregion Private Members
		#region Publich Properties
		public string FieldID
		{
			get {return _fieldid;}
			set {_fieldid = value;}
		}
		public string UserID
		{
			get {return _userid;}
			set {_userid = value;}
		}
		public string Industry
		{
			get {return _industry;}
			set {_industry = value;}
		}
		public string Education
		{
			get {return _education;}
			set {_education = value;}
		}
		public string Income
		{
			get {return _income;}
			set {_income = value;}
		}
		public string Marrige
		{
			get {return _marrige;}
			set {_marrige = value;}
		}
		public string Hobby
		{
			get {return _hobby;}
			set {_hobby = value;}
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
