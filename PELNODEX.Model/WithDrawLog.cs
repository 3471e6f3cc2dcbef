using System;
namespace PELNODEX.Model
{
    /// <summary>
    /// 提现日志 - 商务接中文件
    /// </summary>
    [Serializable]
    public class WithDrawLog
    {
        /// <summary>
        /// One withdrawal request; account details are copied in so the log keeps them if the user
        /// account later changes.
        /// </summary>
        private string _withdrawlogid;
		private string _userid;
		private string _accounttypeid;
		private string _account;
		private string _openaccountadress;
		private string _realname;
		private string _phoneno;
		/// <summary>
		/// decimal keeps exact money amounts without float rounding.
		/// </summary>
		private decimal _amount;
		private int _laststatus;
		private int _withdrawstatus;
		/// <summary>
		/// Only create and update dates exist here, both defaulting to 1900-01-01.
		/// </summary>
		private DateTime _createdate= DateTime.Parse("1900-1-1");
		private DateTime _updatedate= DateTime.Parse("1900-1-1");
		/// <summary>
		/// 表记录ID
		/// </summary>
		public string WithdrawLogID
		{
			set{ _withdrawlogid=value;}
			get{return _withdrawlogid;}
		}
		/// <summary>
		/// 提现用户
		/// </summary>
		public string UserID
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		/// <summary>
		/// 账户类型
		/// </summary>
		public string AccountTypeID
		{
			// Links to AccountType.AccountTypeID.
			set{ _accounttypeid=value;}
			get{return _accounttypeid;}
		}
		/// <summary>
		/// 账号名
		/// </summary>
		public string Account
		{
			set{ _account=value;}
			get{return _account;}
		}
		/// <summary>
		/// 开户地址
		/// </summary>
		public string OpenAccountAdress
		{
			set{ _openaccountadress=value;}
			get{return _openaccountadress;}
		}
		/// <summary>
		/// 真实姓名
		/// </summary>
		public string RealName
		{
			set{ _realname=value;}
			get{return _realname;}
		}
		/// <summary>
		/// 手机号
		/// </summary>
		public string PhoneNo
		{
			set{ _phoneno=value;}
			get{return _phoneno;}
		}
		/// <summary>
		/// 提现金额
		/// </summary>
		public decimal Amount
		{
			set{ _amount=value;}
			get{return _amount;}
		}
		/// <summary>
		/// 之前的记录状态，下面会一样
		/// </summary>
		public int LastStatus
		{
			// Status before the latest change; equal to WithDrawStatus when no change has
			// happened.
			set{ _laststatus=value;}
			get{return _laststatus;}
		}
		/// <summary>
		/// 提现记录状态
		/// </summary>
		public int WithDrawStatus
		{
			// Current status of the withdrawal; the codes are defined outside this class.
			set{ _withdrawstatus=value;}
			get{return _withdrawstatus;}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime CreateDate
		{
			set{ _createdate=value;}
			get{return _createdate;}
		}
		/// <summary>
		/// 更新时间
		/// </summary>
		public DateTime UpdateDate
		{
			set{ _updatedate=value;}
			get{return _updatedate;}
		}
    }
}
