using System;
namespace PELNODEX.Model
{
    /// <summary>
    /// 帐户类型 - 商务接中文件
    /// </summary>
    [Serializable]
    public class AccountType
    {
        /// <summary>
        /// Lookup entry for a payout account kind, such as a bank card or online wallet.
        /// </summary>
        private string _accounttypeid;
		private string _accounttypename;
		private int _isdel;
		private int _state;
		/// <summary>
		/// Only create and update dates exist here, both defaulting to 1900-01-01.
		/// </summary>
		private DateTime _createdate= DateTime.Parse("1900-1-1");
		private DateTime _updatedate= DateTime.Parse("1900-1-1");
		/// <summary>
		/// 表记录ID
		/// </summary>
		public string AccountTypeID
		{
			set{ _accounttypeid=value;}
			get{return _accounttypeid;}
		}
		/// <summary>
		/// 名称：银行卡、支付宝、财付通
		/// </summary>
		public string AccountTypeName
		{
			// Display name of the account kind; the ID, not the name, links it to user accounts
			// and withdrawals.
			set{ _accounttypename=value;}
			get{return _accounttypename;}
		}
		/// <summary>
		/// 是否有效
		/// </summary>
		public int IsDel
		{
			set{ _isdel=value;}
			get{return _isdel;}
		}
		/// <summary>
		/// 状态
		/// </summary>
		public int State
		{
			set{ _state=value;}
			get{return _state;}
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
