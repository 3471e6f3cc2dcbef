/*
 * Records one entry in an order's history: which order it belongs to, sender and receiver, a title
 * and text, a status, a state, a soft-delete flag and four dates. It is a serializable entity
 * whose properties write through to private fields unchecked.
 */
using System;

namespace PELNODEX.Model
{
	/// <summary>
	/// 定单日志数据实体
	/// </summary>
	[Serializable]
	public class OrderLog
	{
		#region Private Members
		private string	_historyid;
		/// <summary>
		/// The order is referenced only by its id string; this class does not check that the order
		/// exists.
		/// </summary>
		private string	_orderid;
		private string	_sender;
		private string	_receiver;
		private string	_title;
		private string	_logcontent;
		/// <summary>
		/// StatusID, State and IsDel are separate ints that all start at 0. This class defines no
		/// meaning for their values and no link between them.
		/// </summary>
		private int		_statusid;
		private int		_state;
		private int		_isdel;
		/// <summary>
		/// Dates default to 1 January 1900, parsed from text per instance, so an unset log date
		/// reads as 1900 rather than DateTime.MinValue.
		/// </summary>
		private DateTime	_createdate = DateTime.Parse("1900-1-1");
		private DateTime	_updatedate = DateTime.Parse("1900-1-1");
		private DateTime	_begindate	= DateTime.Parse("1900-1-1");
		private DateTime	_enddate	= DateTime.Parse("1900-1-1");

		#endregion Private Members
		#region Publich Properties
		public string HistoryId
		{
			get {return _historyid;}
			set {_historyid = value;}
		}
		public string OrderID
		{
			get {return _orderid;}
			set {_orderid = value;}
		}
		public string Sender
		{
			get {return _sender;}
			set {_sender = value;}
		}
		public string Receiver
		{
			get {return _receiver;}
			set {_receiver = value;}
		}
		public string Title
		{
			get {return _title;}
			set {_title = value;}
		}
		public string LogContent
		{
			get {return _logcontent;}
			set {_logcontent = value;}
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
