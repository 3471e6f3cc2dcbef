/*
 * Carries one key/value entry with a soft-delete flag, an integer state and four dates (create,
 * update, begin, end). It is a serializable object whose properties read and write private fields
 * directly and validate nothing. Runtime serialization captures those private fields by name.
 */
using System;

namespace PELNODEX.Model
{
	/// <summary>
	/// 基础数据数据实体
	/// </summary>
	[Serializable]
	public class BaseData
	{
		#region Private Members
		private string	_dataid;
		private string	_datakey;
		private string	_datavalue;
		/// <summary>
		/// IsDel and State are plain ints that start at 0; this class puts no range on them and
		/// does not relate them to each other.
		/// </summary>
		private int		_isdel;
		private int		_state;
		/// <summary>
		/// All four dates default to 1 January 1900, parsed from text per instance, so an unset
		/// date is not DateTime.MinValue.
		/// </summary>
		private DateTime	_createdate = DateTime.Parse("1900-1-1");
		private DateTime	_updatedate = DateTime.Parse("1900-1-1");
		private DateTime	_begindate	= DateTime.Parse("1900-1-1");
		private DateTime	_enddate	= DateTime.Parse("1900-1-1");
		#endregion Private Members
		#region Publich Properties
		public string DataID
		{
			get {return _dataid;}
			set {_dataid = value;}
		}
		public string DataKey
		{
			get {return _datakey;}
			set {_datakey = value;}
		}
		public string DataValue
		{
			get {return _datavalue;}
			set {_datavalue = value;}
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
