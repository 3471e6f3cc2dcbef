/*
 * Describes one report filed by a user against another, pointing at the reported item through
 * RefServiceID, RefRequestID or RefMessageID. The class stores each value as given through plain
 * get/set properties. Nothing requires exactly one reference to be filled, so any mix of them,
 * including none, is accepted. FromUser and ToUser are plain strings, and filling ToUser from the
 * reported item is left to the caller.
 */
using System;
namespace PELNODEX.Model
{
    /// <summary>
    /// 举报列表 - 商务接中文件
    /// </summary>
    [Serializable]
    public class InformList
    {
        private string _listid;
        private string _fromuser;
        private string _touser;
        private string _refserviceid;
        private string _refrequestid;
        private string _refmessageid;
        /// <summary>
        /// InformReason is free text with no length or emptiness check here.
        /// </summary>
        private string _informreason;
		/// <summary>
		/// IsDel and State start at 0 and take whatever ints the caller supplies.
		/// </summary>
		private int _isdel;
		private int _state;
		/// <summary>
		/// The four dates start at 1900-1-1, a value a caller can test for to see that a date was
		/// never set.
		/// </summary>
		private DateTime _createdate= DateTime.Parse("1900-1-1");
		private DateTime _updatedate= DateTime.Parse("1900-1-1");
		private DateTime _begindate= DateTime.Parse("1900-1-1");
		private DateTime _enddate= DateTime.Parse("1900-1-1");
        /// <summary>
        /// 被举报服务ID
        /// </summary>
        public string RefServiceID
        {
            set { _refserviceid = value; }
            get { return _refserviceid; }
        }
        /// <summary>
        /// 引用的需求ID
        /// </summary>
        public string RefRequestID
        {
            set { _refrequestid = value; }
            get { return _refrequestid; }
        }
        /// <summary>
        /// 原因
        /// </summary>
        public string InformReason
        {
            set { _informreason = value; }
            get { return _informreason; }
        }
		/// <summary>
		/// 列表ID
		/// </summary>
		public string ListID
		{
			set{ _listid=value;}
			get{return _listid;}
		}
		/// <summary>
		/// 谁举报的，填写发起量用户的user id
		/// </summary>
		public string FromUser
		{
			// FromUser and ToUser may hold the same ID, since nothing here compares them.
			set{ _fromuser=value;}
			get{return _fromuser;}
		}
		/// <summary>
		/// (被举报的人)用户id；要从作品表中获取
		/// </summary>
		public string ToUser
		{
			set{ _touser=value;}
			get{return _touser;}
		}
		/// <summary>
		/// 记录被举报的留言
		/// </summary>
		public string RefMessageID
		{
			set{ _refmessageid=value;}
			get{return _refmessageid;}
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
    }
}
