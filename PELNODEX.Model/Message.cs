/*
 * Represents one message sent from one user to another, optionally tied to a service or a request
 * by ID. Each stored ID has a companion property that is filled only in memory: RefService for
 * RefServiceID, RefRequest for RefRequestID, SenderName for Sender and ReceiverName for Receiver.
 * These pairs live in separate fields and no setter keeps them in step, so code that loads one
 * side must fill the other itself.
 */
using System;
namespace PELNODEX.Model
{
    /// <summary>
    /// 留言 - 商务接中文件
    /// </summary>
    [Serializable]
    public class Message
    {
        private string _messageid;
		private string _content;
		private string _refserviceid;
        private ServiceInfo _refservice;
		private string _refrequestid;
        private RequestInfo _refrequest;
		private string _sender;
        private string _sendername;
		private string _receiver;
        private string _receivername;
		private string _resourcepath;
		/// <summary>
		/// IsRead and ReceiverState are separate fields, and changing one does not change the
		/// other, so readers must agree on which one to trust.
		/// </summary>
		private bool _isread;
		/// <summary>
		/// SenderState and ReceiverState start at 0 and carry whatever codes the caller assigns,
		/// apart from the shared State field.
		/// </summary>
		private int _senderstate;
		private int _receiverstate;
		private int _isdel;
		private int _state;
		/// <summary>
		/// All four dates start at 1900-1-1, so a date still at that value was never assigned.
		/// </summary>
		private DateTime _createdate= DateTime.Parse("1900-1-1");
		private DateTime _updatedate= DateTime.Parse("1900-1-1");
		private DateTime _begindate= DateTime.Parse("1900-1-1");
		private DateTime _enddate= DateTime.Parse("1900-1-1");
		/// <summary>
		/// 留言ID
		/// </summary>
		public string MessageID
		{
			set{ _messageid=value;}
			get{return _messageid;}
		}
		/// <summary>
		/// 留言内容
		/// </summary>
		public string Content
		{
			set{ _content=value;}
			get{return _content;}
		}
		/// <summary>
		/// 引用的服务提供商ID
		/// </summary>
		public string RefServiceID
		{
			set{ _refserviceid=value;}
			get{return _refserviceid;}
		}
        /// <summary>
        /// 仅供被管理员装载数据时使用；非数据表字段
        /// </summary>
        public ServiceInfo RefService
        {
			// RefService may be null even when RefServiceID is set, so callers must check it
			// before use.
			set { _refservice = value; }
			get { return _refservice; }
		}
		/// <summary>
		/// 引用的需求ID
		/// </summary>
		public string RefRequestID
		{
			set{ _refrequestid=value;}
			get{return _refrequestid;}
        }
        /// <summary>
        /// 仅供被管理员装载数据时使用；非数据表字段
        /// </summary>
        public RequestInfo RefRequest
        {
			// RefRequest likewise stays null until a loader assigns it.
			set { _refrequest = value; }
			get { return _refrequest; }
        }
        /// <summary>
        /// 发送者；留言发出者的user id
        /// </summary>
        public string Sender
		{
			set{ _sender=value;}
			get{return _sender;}
        }
        /// <summary>
        /// 发送者；留言发出者的服务商的真实姓名；非数据表字段
        /// </summary>
        public string SenderName
        {
			// SenderName is not looked up from Sender here.
			set { _sendername = value; }
			get { return _sendername; }
        }
        /// <summary>
        /// 接收者；留言接收者的user id
        /// </summary>
        public string Receiver
		{
			set{ _receiver=value;}
			get{return _receiver;}
        }
        /// <summary>
        /// 接收者；留言接收者的服务商的真实姓名；非数据表字段
        /// </summary>
        public string ReceiverName
        {
			set { _receivername = value; }
			get { return _receivername; }
		}
		/// <summary>
		/// 附件资源路径
		/// </summary>
		public string ResourcePath
		{
			// ResourcePath is null when no attachment path was assigned, and no path format is
			// checked.
			set{ _resourcepath=value;}
			get{return _resourcepath;}
		}
		/// <summary>
		/// 收信人已读或未读
		/// </summary>
		public bool IsRead
		{
			set{ _isread=value;}
			get{return _isread;}
		}
		/// <summary>
		/// 发信人状态；还未读或已读
		/// </summary>
		public int SenderState
		{
			set{ _senderstate=value;}
			get{return _senderstate;}
		}
		/// <summary>
		/// 收信人状态；未读、已读或已删除
		/// </summary>
		public int ReceiverState
		{
			set{ _receiverstate=value;}
			get{return _receiverstate;}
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
