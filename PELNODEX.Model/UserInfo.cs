/*
 * Carries one user account's profile, contact details, rating counts, status flags and two string
 * keys between layers. Each private field has a property that stores or returns it with no
 * validation or derived value. The nested profile object is held by reference. All dates start at
 * DateTime.MinValue, and every reference-type field starts as null until assigned.
 */
using System;

namespace PELNODEX.Model
{
    /// <summary>
    /// Binary serialization copies every private field, including _password and the two key fields,
    /// so any serialized copy of a user carries those values too. The nested UserField must also be
    /// serializable for serialization to succeed.
    /// </summary>
    [Serializable]
    public class UserInfo
    {
        //用户个人名片
        private UserField _userprofile;
        //用户ID
        private string _userid;
        //用户名
        private string _username;
        //真实姓名
        private string _realname;
        //密码
        private string _password;
        //邮箱地址
        private string _email;
        //角色
        private string _roleid;
        //个人说明
        private string _description;
        //头像
        private string _photopath;
        //性别(0:秘密 1:男 2:女)
        private int _gender;
        //联系电话
        private string _phoneno;
        //出生年月日
        private DateTime _birthday;
        //QQ号码
        private string _qqno;
        //省份
        private string _province;
        //城市
        private string _city;
        //具体地址
        private string _address;
        //好评数量
        private int _goodrating;
        //差评数量
        private int _badrating;
        //接受每日推荐
        private bool _receivedigest;
        //最新的登录时间
        private DateTime _lastlogin;
        //删除标志(0:未删除 1:已删除)
        private int _isdel;
        //状态位(0:Active 1:Inactive 2:Verified)
        private int _state;
        //创建时间
        private DateTime _createdate;
        //更新时间
        private DateTime _updatedate;
        //检索用：检索开始日付
        private DateTime _begindate;
        //检索用：检索结束日付
        private DateTime _enddate;
        //用于验证邮件的密钥
        private string _wmas_uk;
        //用于找回密码的密钥
        private string _wmas_ck;
		
		/// <summary>
		/// Assigns nothing, so UserProfile and all strings are null, the counters and codes are 0
		/// and ReceiveDigest is false.
		/// </summary>
		public UserInfo()
		{
		}

        #region Model

        /// <summary>
        /// 用户个人名片
        /// </summary>
        public UserField UserProfile
        {
            // Stores the caller's object reference, not a copy. Edits made through that reference
            // change what this user reports.
            set { _userprofile = value; }
            get { return _userprofile; }
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID
        {
            // This is the value that ServiceInfo.UserID refers to by convention. No link between
            // the two is enforced in either class.
            set { _userid = value; }
            get { return _userid; }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            set { _username = value; }
            get { return _username; }
        }

        /// <summary>
        /// 真实姓名
        /// </summary>
        public string RealName
        {
            set { _realname = value; }
            get { return _realname; }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            // Kept exactly as it is set. This class neither transforms nor compares the value, so
            // any hashing or checking happens in the code that sets or reads it.
            set { _password = value; }
            get { return _password; }
        }

        /// <summary>
        /// 邮箱地址
        /// </summary>
        public string Email
        {
            set { _email = value; }
            get { return _email; }
        }

        /// <summary>
        /// 角色
        /// </summary>
        public string RoleID
        {
            set { _roleid = value; }
            get { return _roleid; }
        }

        /// <summary>
        /// 个人说明
        /// </summary>
        public string Description
        {
            set { _description = value; }
            get { return _description; }
        }

        /// <summary>
        /// 头像
        /// </summary>
        public string PhotoPath
        {
            set { _photopath = value; }
            get { return _photopath; }
        }

        /// <summary>
        /// 性别(0:秘密 1:男 2:女)
        /// </summary>
        public int Gender
        {
            // Any int is accepted. A value such as 3 falls outside the three codes in the field
            // note but is still stored.
            set { _gender = value; }
            get { return _gender; }
        }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string PhoneNo
        {
            set { _phoneno = value; }
            get { return _phoneno; }
        }

        /// <summary>
        /// 出生年月日
        /// </summary>
        public DateTime Birthday
        {
            // Until set, this reads as DateTime.MinValue, which is year 1. Age calculations should
            // treat that value as unset.
            set { _birthday = value; }
            get { return _birthday; }
        }

        /// <summary>
        /// QQ号码
        /// </summary>
        public string QQNo
        {
            set { _qqno = value; }
            get { return _qqno; }
        }

        /// <summary>
        /// 省份
        /// </summary>
        public string Province
        {
            set { _province = value; }
            get { return _province; }
        }

        /// <summary>
        /// 城市
        /// </summary>
        public string City
        {
            set { _city = value; }
            get { return _city; }
        }

        /// <summary>
        /// 具体地址
        /// </summary>
        public string Address
        {
            set { _address = value; }
            get { return _address; }
        }

        /// <summary>
        /// 好评数量
        /// </summary>
        public int GoodRating
        {
            // Only good and bad counts exist here, with no middle count as in ServiceInfo. Ratios
            // must handle the case where both are 0.
            set { _goodrating = value; }
            get { return _goodrating; }
        }

        /// <summary>
        /// 差评数量
        /// </summary>
        public int BadRating
        {
            set { _badrating = value; }
            get { return _badrating; }
        }

        /// <summary>
        /// 接受每日推荐
        /// </summary>
        public bool ReceiveDigest
        {
            set { _receivedigest = value; }
            get { return _receivedigest; }
        }

        /// <summary>
        /// 最新的登录时间
        /// </summary>
        public DateTime LastLogin
        {
            // Holds DateTime.MinValue for a user who has never had a login recorded.
            set { _lastlogin = value; }
            get { return _lastlogin; }
        }

        /// <summary>
        /// 删除标志(0:未删除 1:已删除)
        /// </summary>
        public int IsDel
        {
            set { _isdel = value; }
            get { return _isdel; }
        }

        /// <summary>
        /// 状态位(0:Active 1:Inactive 2:Verified)
        /// </summary>
        public int State
        {
            // Unlike ServiceInfo.State, the note lists a third value, 2. Any int can still be
            // stored.
            set { _state = value; }
            get { return _state; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate
        {
            set { _createdate = value; }
            get { return _createdate; }
        }

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateDate
        {
            set { _updatedate = value; }
            get { return _updatedate; }
        }

        /// <summary>
        /// 检索用：检索开始日付
        /// </summary>
        public DateTime BeginDate
        {
            set { _begindate = value; }
            get { return _begindate; }
        }

        /// <summary>
        /// 检索用：检索结束日付
        /// </summary>
        public DateTime EndDate
        {
            set { _enddate = value; }
            get { return _enddate; }
        }

        /// <summary>
        /// 用于验证邮件的密钥
        /// </summary>
        public string WMAS_UK
        {
            // Plain string storage: null means not set. Matching against a stored key is done by
            // callers, and the same holds for WMAS_CK.
            set { _wmas_uk = value; }
            get { return _wmas_uk; }
        }

        /// <summary>
        /// 用于找回密码的密钥
        /// </summary>
        public string WMAS_CK
        {
            set { _wmas_ck = value; }
            get { return _wmas_ck; }
        }

        #endregion Model

    }
}
