/*
 * Carries one service listing between layers: identity and owner fields, text, price and shipping
 * charges, stock flags, rating and traffic counters, status codes, and two dates used only as a
 * search range. Each private field is reached through a property that stores or returns it with no
 * checks, defaults or derived values, so every rule in the field notes is kept by callers rather
 * than here. Related data is held by reference: the attachment, keyword and extra-service lists
 * and the owning UserInfo. The scalar copies UserID and UserName sit beside the User object, and
 * nothing keeps the two in step.
 */
using System;
using System.Collections.Generic;

namespace PELNODEX.Model
{
    /// <summary>
    /// Marked serializable, so binary serialization walks every private field, including the nested
    /// lists and the UserInfo. A populated object graph therefore serializes only if the element
    /// types of those lists are serializable too.
    /// </summary>
    [Serializable]
    public class ServiceInfo
    {
        //用户名
        private string _username;
        //产品名称
        private string _categoryname;
        //服务附件
        private IList<ServiceAttachment> _attachlist;
        //服务标签
        private IList<string> _keywords;
        //用户信息
        private UserInfo _user;
        //加购服务
        private IList<ExtraService> _extralist;
        //服务ID
        private string _serviceid;
        //用户ID
        private string _userid;
        //别名产品分类ID
        private string _categoryid;
        //服务标题
        private string _title;
        //服务描述
        private string _description;
        //服务说明
        private string _instruction;
        //服务时间(分钟)
        private int _duration;
        //服务价格
        private decimal _price;
        //是否自愿运送
        private bool _shippable;
        //国内运费
        private decimal _nativeshipcharge;
        //国际运费
        private decimal _othershipcharge;
        //是否手机服务
        private bool _ismobileservice;
        //手机品牌
        private string _mobilebrand;
        //手机型号
        private string _mobilemodel;
        //是否是限定商品
        private bool _needstock;
        //限定数量
        private int _stock;
        //服务来自（买卖服务：Trade,产品服务：Catalog,求购服务：Wiki）
        private string _servicefrom;
        //是否必需(若为空则为可选服务，否则为必需服务，并表明依存服务ID)
        private string _extrafor;
        //服务视频
        private bool _hasvideo;
        //好评
        private int _goodrating;
        //中评
        private int _middlerating;
        //差评
        private int _badrating;
        //总销量
        private int _salescount;
        //总浏览次数
        private int _viewcount;
        //状态(审核中：WaitingAudit,维护中：Maintaining,驳回：AuditReject,上线：Online,下线：Offline)
        private int _statusid;
        //状态位(0:Active 1:Inactive)
        private int _state;
        //删除标志(0:未删除 1:已删除)
        private int _isdel;
        //创建时间
        private DateTime _createdate;
        //更新时间
        private DateTime _updatedate;
        //检索用：检索开始日付
        private DateTime _begindate;
        //检索用：检索结束日付
        private DateTime _enddate;
		
		/// <summary>
		/// Sets nothing, so the lists and the User reference are null, the numbers are 0, the flags
		/// are false and all four dates are DateTime.MinValue. Code must assign the lists before
		/// adding to them or iterating them.
		/// </summary>
		public ServiceInfo()
		{
		}

        #region Model

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            set { _username = value; }
            get { return _username; }
        }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string CategoryName
        {
            set { _categoryname = value; }
            get { return _categoryname; }
        }

        /// <summary>
        /// 服务附件
        /// </summary>
        public IList<ServiceAttachment> AttachList
        {
            // Stores the caller's list reference without copying it. Changes made later through
            // either reference show up in both the caller and this object, and the same holds for
            // the other list properties.
            set { _attachlist = value; }
            get { return _attachlist; }
        }

        /// <summary>
        /// 服务标签
        /// </summary>
        public IList<string> KeyWords
        {
            // Holds the keyword strings as given. Duplicates, empty strings and ordering are
            // neither removed nor checked here.
            set { _keywords = value; }
            get { return _keywords; }
        }

        /// <summary>
        /// 用户信息
        /// </summary>
        public UserInfo User
        {
            // Independent of UserID and UserName. Setting a User whose own ID differs from UserID
            // leaves both values in place, so callers decide which one counts.
            set { _user = value; }
            get { return _user; }
        }

        /// <summary>
        /// 加购服务
        /// </summary>
        public IList<ExtraService> ExtraList
        {
            // Null until assigned, like the other lists. The link between an entry and this
            // service, shown by ExtraFor, is not checked by this class.
            set { _extralist = value; }
            get { return _extralist; }
        }

        /// <summary>
        /// 服务ID
        /// </summary>
        public string ServiceID
        {
            set { _serviceid = value; }
            get { return _serviceid; }
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID
        {
            set { _userid = value; }
            get { return _userid; }
        }

        /// <summary>
        /// 别名产品分类ID
        /// </summary>
        public string CategoryID
        {
            set { _categoryid = value; }
            get { return _categoryid; }
        }

        /// <summary>
        /// 服务标题
        /// </summary>
        public string Title
        {
            set { _title = value; }
            get { return _title; }
        }

        /// <summary>
        /// 服务描述
        /// </summary>
        public string Description
        {
            set { _description = value; }
            get { return _description; }
        }

        /// <summary>
        /// 服务说明
        /// </summary>
        public string Instruction
        {
            set { _instruction = value; }
            get { return _instruction; }
        }

        /// <summary>
        /// 服务时间(分钟)
        /// </summary>
        public int Duration
        {
            // Any int is accepted, including 0 or a negative value. No unit conversion is done, so
            // the value is stored exactly as passed.
            set { _duration = value; }
            get { return _duration; }
        }

        /// <summary>
        /// 服务价格
        /// </summary>
        public decimal Price
        {
            // A decimal holds amounts such as 19.90 exactly. Negative prices are not rejected
            // here.
            set { _price = value; }
            get { return _price; }
        }

        /// <summary>
        /// 是否自愿运送
        /// </summary>
        public bool Shippable
        {
            set { _shippable = value; }
            get { return _shippable; }
        }

        /// <summary>
        /// 国内运费
        /// </summary>
        public decimal NativeShipCharge
        {
            // Stored whether or not Shippable is true, so a service marked not shippable can still
            // carry non-zero charges unless callers clear them.
            set { _nativeshipcharge = value; }
            get { return _nativeshipcharge; }
        }

        /// <summary>
        /// 国际运费
        /// </summary>
        public decimal OtherShipCharge
        {
            set { _othershipcharge = value; }
            get { return _othershipcharge; }
        }

        /// <summary>
        /// 是否手机服务
        /// </summary>
        public bool IsMobileService
        {
            set { _ismobileservice = value; }
            get { return _ismobileservice; }
        }

        /// <summary>
        /// 手机品牌
        /// </summary>
        public string MobileBrand
        {
            set { _mobilebrand = value; }
            get { return _mobilebrand; }
        }

        /// <summary>
        /// 手机型号
        /// </summary>
        public string MobileModel
        {
            set { _mobilemodel = value; }
            get { return _mobilemodel; }
        }

        /// <summary>
        /// 是否是限定商品
        /// </summary>
        public bool NeedStock
        {
            // Kept separate from Stock. Setting NeedStock to false leaves the Stock number
            // unchanged, and setting Stock does not turn NeedStock on.
            set { _needstock = value; }
            get { return _needstock; }
        }

        /// <summary>
        /// 限定数量
        /// </summary>
        public int Stock
        {
            set { _stock = value; }
            get { return _stock; }
        }

        /// <summary>
        /// 服务来自（买卖服务：Trade,产品服务：Catalog,求购服务：Wiki）
        /// </summary>
        public string ServiceFrom
        {
            // A free string. The three names listed in the field note are not enforced, so any
            // text, null, or a different letter case is stored.
            set { _servicefrom = value; }
            get { return _servicefrom; }
        }

        /// <summary>
        /// 是否必需(若为空则为可选服务，否则为必需服务，并表明依存服务ID)
        /// </summary>
        public string ExtraFor
        {
            // Whether null and an empty string mean the same thing is decided by the code that
            // reads this value. Here both are stored unchanged.
            set { _extrafor = value; }
            get { return _extrafor; }
        }

        /// <summary>
        /// 服务视频
        /// </summary>
        public bool HasVideo
        {
            set { _hasvideo = value; }
            get { return _hasvideo; }
        }

        /// <summary>
        /// 好评
        /// </summary>
        public int GoodRating
        {
            // The three rating counters are independent, and no total or ratio is kept. For
            // example, 8 good, 1 middle and 1 bad means a reader must add them to get 10 ratings.
            // Negative values are not blocked.
            set { _goodrating = value; }
            get { return _goodrating; }
        }

        /// <summary>
        /// 中评
        /// </summary>
        public int MiddleRating
        {
            set { _middlerating = value; }
            get { return _middlerating; }
        }

        /// <summary>
        /// 差评
        /// </summary>
        public int BadRating
        {
            set { _badrating = value; }
            get { return _badrating; }
        }

        /// <summary>
        /// 总销量
        /// </summary>
        public int SalesCount
        {
            set { _salescount = value; }
            get { return _salescount; }
        }

        /// <summary>
        /// 总浏览次数
        /// </summary>
        public int ViewCount
        {
            set { _viewcount = value; }
            get { return _viewcount; }
        }

        /// <summary>
        /// 状态(审核中：WaitingAudit,维护中：Maintaining,驳回：AuditReject,上线：Online,下线：Offline)
        /// </summary>
        public int StatusID
        {
            // An int, while the field note lists names. The mapping from these numbers to those
            // names lives outside this class, and any int is accepted.
            set { _statusid = value; }
            get { return _statusid; }
        }

        /// <summary>
        /// 状态位(0:Active 1:Inactive)
        /// </summary>
        public int State
        {
            // Uses an int rather than a bool, so values other than 0 and 1 can be stored. The same
            // applies to IsDel.
            set { _state = value; }
            get { return _state; }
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
        /// 创建时间
        /// </summary>
        public DateTime CreateDate
        {
            // Defaults to DateTime.MinValue, unlike PaymentHistory, which starts at 1900-01-01, so
            // checks for "never set" differ between the two types.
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
            // Not checked against EndDate, so an empty or reversed range such as Begin after End
            // is stored as given. Both dates default to DateTime.MinValue.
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

        #endregion Model
    }
}
