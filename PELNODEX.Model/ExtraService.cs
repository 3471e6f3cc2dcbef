/*
 * Holds one priced add-on tied to a service by ServiceID, with a title, a soft-delete flag, a
 * state and four dates. It is a serializable object whose properties store values unchanged.
 */
using System;

namespace PELNODEX.Model
{
	/// <summary>
	/// 服务项目特殊辅助信息数据实体
	/// </summary>
	[Serializable]
	public class ExtraService
	{
		#region Private Members
		private string	_extraid;
		/// <summary>
		/// ServiceID is only a string copy of the owning service's id; this class keeps no object
		/// reference to that service.
		/// </summary>
		private string	_serviceid;
		private string	_title;
		/// <summary>
		/// Price is a decimal that starts at 0. The setter accepts negative amounts and amounts of
		/// any scale.
		/// </summary>
		private decimal	_price;
		private int		_isdel;
		private int		_state;
		/// <summary>
		/// Dates default to 1 January 1900, parsed from text per instance.
		/// </summary>
		private DateTime	_createdate = DateTime.Parse("1900-1-1");
		private DateTime	_updatedate = DateTime.Parse("1900-1-1");
		private DateTime	_begindate	= DateTime.Parse("1900-1-1");
		private DateTime	_enddate	= DateTime.Parse("1900-1-1");

		#endregion Private Members
		#region Publich Properties
		public string ExtraID
		{
			get {return _extraid;}
			set {_extraid = value;}
		}
		public string ServiceID
		{
			get {return _serviceid;}
			set {_serviceid = value;}
		}
		public string Title
		{
			get {return _title;}
			set {_title = value;}
		}
		public decimal Price
		{
			get {return _price;}
			set {_price = value;}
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
