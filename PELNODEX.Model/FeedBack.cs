/*
 * Carries one piece of customer feedback on a service, tied to a user and an order by ID, together
 * with a satisfaction flag and an optional reply. It is a serializable holder of get/set fields
 * with no logic. The User property carries a loaded profile object next to the plain UserId
 * string, and the two are kept apart.
 */
using System;
namespace PELNODEX.Model
{
    /// <summary>
    /// 客户反馈意见接中文件
    /// </summary>
    [Serializable]
    public class FeedBack
    {
        private string _feedbackid;
		private string _serviceid;
        private string _userid;//User ID of feedbacer || 客户端用户ID
        private string _orderid;//OrderID || 订单ID
		private string _content;
		/// <summary>
		/// IsGood is a bool, so a new object reads as not satisfied until it is set to true.
		/// </summary>
		private bool _isgood;
		/// <summary>
		/// Reply starts as null, not as an empty string.
		/// </summary>
		private string _reply;
		private int _isdel;
		private int _state;
		private UserInfo _user;
		/// <summary>
		/// ReplyDate starts at 1900-1-1 like the other dates, so feedback that still shows that
		/// date has had no reply date assigned.
		/// </summary>
		private DateTime _replydate= DateTime.Parse("1900-1-1");
		private DateTime _createdate= DateTime.Parse("1900-1-1");
		private DateTime _updatedate= DateTime.Parse("1900-1-1");
		private DateTime _begindate= DateTime.Parse("1900-1-1");
		private DateTime _enddate= DateTime.Parse("1900-1-1");
		public string FeedBackID
		{
			set{ _feedbackid=value;}
			get{return _feedbackid;}
		}
		public string ServiceID
		{
			set{ _serviceid=value;}
			get{return _serviceid;}
        }
        public string UserId
        {
            set { _userid = value; }
            get { return _userid; }
        }
        public string OrderID
        {
            set { _orderid = value; }
            get { return _orderid; }
        }
		public string Content
		{
			set{ _content=value;}
			get{return _content;}
		}
		/// <summary>
		/// 客户评价是否满意
		/// </summary>
		public bool IsGood
		{
			set{ _isgood=value;}
			get{return _isgood;}
		}
		/// <summary>
		/// 回复反馈意见
		/// </summary>
		public string Reply
		{
			set{ _reply=value;}
			get{return _reply;}
		}
		/// <summary>
		/// 回复时间
		/// </summary>
		public DateTime ReplyDate
		{
			set{ _replydate=value;}
			get{return _replydate;}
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
		/// <summary>
		/// 起始时间
		/// </summary>
		public DateTime BeginDate
		{
			set{ _begindate=value;}
			get{return _begindate;}
		}
		/// <summary>
		/// 结束时间
		/// </summary>
		public DateTime EndDate
		{
			set{ _enddate=value;}
			get{return _enddate;}
		}
        /// <summary>
        /// 反馈者信息
        /// </summary>
        public UserInfo User
        {
            // Assigning User does not update UserId; both must be set if a caller relies on
            // either.
            set { _user = value; }
            get { return _user; }
        }
    }
}
