/*
 * Holds a text log line for an order's status, with its own id, the order id, and create and
 * update dates. It is a small serializable entity with pass-through properties.
 */
using System;

namespace PELNODEX.Model
{
	/// <summary>
	/// 订单状态日志
	/// </summary>
	[Serializable]
	public class OrderStatusLog
	{
		#region Private Members
		private string	_logid;
		private string	_logcontent;
		private string	_orderid;
		/// <summary>
		/// Both dates start at 1 January 1900, parsed from text per instance.
		/// </summary>
		private DateTime	_createdate = DateTime.Parse("1900-1-1");
		private DateTime	_updatedate = DateTime.Parse("1900-1-1");

		#endregion Private Members
		#region Publich Properties
		public string LogId
		{
			get {return _logid;}
			set {_logid = value;}
		}
		public string LogContent
		{
			get {return _logcontent;}
			set {_logcontent = value;}
		}
		public string OrderId
		{
			get {return _orderid;}
			set {_orderid = value;}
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

		#endregion Publich Properties
	}
}
