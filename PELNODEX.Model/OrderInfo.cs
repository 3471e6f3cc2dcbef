/*
 * Describes one order: its line items, buyer and seller ids and names, an order code, a status, a
 * remark, money amounts (shipping, total, payment), a pickup flag, a duration, a soft-delete flag,
 * four dates and two extra strings. It is a serializable object whose properties store values
 * without validation or derived calculations. Runtime serialization walks into ItemList, so every
 * item in it must be serializable too.
 */
using System;
using System.Collections.Generic;

namespace PELNODEX.Model
{
	/// <summary>
	/// 定单数据实体
	/// </summary>
	[Serializable]
	public class OrderInfo
	{
		#region Private Members
		/// <summary>
		/// itemList is null until assigned; callers must set it before adding to it or looping over
		/// it.
		/// </summary>
		private IList<OrderItem>	itemList;
		/// <summary>
		/// The display names are kept apart from the _buyer and _seller ids, and nothing here keeps
		/// each name in step with its id.
		/// </summary>
		private string	buyerName;
		private string	sellerName;
		private string	_orderid;
		private string	_ordercode;
		private string	_buyer;
		private string	_seller;
		private int		_statusid;
		private string	_remark;
		/// <summary>
		/// ShipCharge, Total and Payment are independent decimals that start at 0. Total is not
		/// computed from the items or the shipping charge, so callers must keep them consistent.
		/// </summary>
		private decimal	_shipcharge;
		private bool	_islocalpayment;
		private decimal	_total;
		private decimal	_payment;
		private int		_duration;
		private int		_isdel;
		private int		_state;
		/// <summary>
		/// These dates have no initializer and start at DateTime.MinValue, unlike the 1900 default
		/// used by most other entities here.
		/// </summary>
		private DateTime	_createdate;
		private DateTime	_updatedate;
		private DateTime	_begindate;
		private DateTime	_enddate;

        /// <summary>
        /// These hold the strings exposed as WMAS_UK and WMAS_CK; no other member of the class
        /// reads them.
        /// </summary>
        string wmasUk;
        string wmasCk;

		#endregion Private Members
		#region Publich Properties
		/// <summary>
		/// The setter stores the caller's list reference as is. Later changes to that list show
		/// through this order, and null is accepted.
		/// </summary>
		public IList<OrderItem> ItemList
		{
			get {return itemList;}
			set {itemList = value;}
		}
		public string BuyerName
		{
			get {return buyerName;}
			set {buyerName = value;}
		}
		public string SellerName
		{
			get {return sellerName;}
			set {sellerName = value;}
		}
		public string OrderID
		{
			get {return _orderid;}
			set {_orderid = value;}
		}
		public string OrderCode
		{
			get {return _ordercode;}
			set {_ordercode = value;}
		}
		public string Buyer
		{
			get {return _buyer;}
			set {_buyer = value;}
		}
		public string Seller
		{
			get {return _seller;}
			set {_seller = value;}
		}
		public int StatusID
		{
			get {return _statusid;}
			set {_statusid = value;}
		}
		public string Remark
		{
			get {return _remark;}
			set {_remark = value;}
		}
		public decimal ShipCharge
		{
			get {return _shipcharge;}
			set {_shipcharge = value;}
		}
		/// <summary>
		/// 是否上门自取
		/// </summary>
		public bool IsLocalPayment
		{
			get {return _islocalpayment;}
			set {_islocalpayment = value;}
		}
		public decimal Total
		{
			get {return _total;}
			set {_total = value;}
		}
		public decimal Payment
		{
			get {return _payment;}
			set {_payment = value;}
		}
		public int Duration
		{
			get {return _duration;}
			set {_duration = value;}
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

        public string WMAS_UK
        {
            get { return wmasUk; }
            set { wmasUk = value; }
        }
        public string WMAS_CK
        {
            get { return wmasCk; }
            set { wmasCk = value; }
        }

		#endregion Publich Properties
	}
}
