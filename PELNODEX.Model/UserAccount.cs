using System;
namespace PELNODEX.Model
{
    /// <summary>
    /// 用户账户 - 商务接中文件
    /// </summary>
    [Serializable]
    public class UserAccount
    {
        /// <summary>
        /// Payout account a user binds for withdrawals.
        /// </summary>
        private string _useraccountid;
		private string _accounttypeid;
		private string _userid;
		private string _account;
		private string _openaccountadress;
		private string _realname;
		private string _phoneno;
		private int _state;
		private int _isdel;
		/// <summary>
		/// Only create and update dates exist here, both defaulting to 1900-01-01.
		/// </summary>
		private DateTime _createdate= DateTime.Parse("1900-1-1");
		private DateTime _updatedate= DateTime.Parse("1900-1-1");
		/// <summary>
		/// 表记录ID
		/// </summary>
		public string UserAccountID
		{
			set{ _useraccountid=value;}
			get{return _useraccountid;}
		}
		/// <summary>
		/// 帐户类型ID
		/// </summary>
		public string AccountTypeID
		{
			// Links to AccountType.AccountTypeID.
			set{ _accounttypeid=value;}
			get{return _accounttypeid;}
		}
		/// <summary>
		/// 用户ID
		/// </summary>
		public string UserID
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		/// <summary>
		/// 账号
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
		/// 绑定或解绑
		/// </summary>
		public int State
		{
			// Here State marks bound versus unbound, unlike the generic status in other models.
			set{ _state=value;}
			get{return _state;}
		}
		/// <summary>
		/// 是否有效
		/// </summary>
		public int IsDel
		{
			// Separate from State: an unbound account is not necessarily deleted.
			set{ _isdel=value;}
			get{return _isdel;}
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
