/*
 * Holds one payment record as a serializable set of values: eleven private fields, each exposed
 * through a property whose setter stores the value as given and whose getter returns it. There is
 * no validation, computed value or cross-field rule, so any checks on status, amounts or ownership
 * belong to the code that fills or reads the object.
 */
using System;

namespace PELNODEX.Model
{
    /// <summary>
    /// PaymentHistory:实体类
    /// </summary>
    [Serializable]
    public class PaymentHistory
    {
        /// <summary>
        /// Leaves the strings null and TotalFee at 0 until they are set; only the two date fields
        /// get a value when the object is built.
        /// </summary>
        public PaymentHistory()
        { }
        #region Model
        private string _historyid;
        private string _userid;
        private string _serviceid;
        private string _paymentaccount;
        private string _tradeno;
        private string _ordercode;
        private decimal _totalfee;
        private string _tradestatus;
        private string _ipaddress;
        /// <summary>
        /// Starts at midnight on 1 January 1900 rather than DateTime.MinValue, so code that tests
        /// whether a date was ever assigned must compare with that value. The string is parsed with
        /// the current culture each time an instance is created, and the same applies to UpdateDate
        /// below.
        /// </summary>
        private DateTime _createdate = DateTime.Parse("1900-1-1");
        private DateTime _updatedate = DateTime.Parse("1900-1-1");
        public string HistoryId
        {
            set { _historyid = value; }
            get { return _historyid; }
        }
        public string UserId
        {
            set { _userid = value; }
            get { return _userid; }
        }
        public string ServiceId
        {
            set { _serviceid = value; }
            get { return _serviceid; }
        }
        public string PaymentAccount
        {
            set { _paymentaccount = value; }
            get { return _paymentaccount; }
        }
        public string TradeNo
        {
            set { _tradeno = value; }
            get { return _tradeno; }
        }
        public string OrderCode
        {
            set { _ordercode = value; }
            get { return _ordercode; }
        }
        public decimal TotalFee
        {
            set { _totalfee = value; }
            get { return _totalfee; }
        }
        public string TradeStatus
        {
            set { _tradestatus = value; }
            get { return _tradestatus; }
        }
        public string IpAddress
        {
            set { _ipaddress = value; }
            get { return _ipaddress; }
        }
        public DateTime CreateDate
        {
            set { _createdate = value; }
            get { return _createdate; }
        }
        public DateTime UpdateDate
        {
            set { _updatedate = value; }
            get { return _updatedate; }
        }
        #endregion Model
    }
}
