/*
 * Holds one conversation entry between two users as a serializable record of plain get/set
 * properties. The stored string fields UserID, ContactUserID, FirstMessage and LatestMessage sit
 * beside properties that are filled only in memory: ContactUserName and the FirstRecord and
 * LatestRecord message objects. No setter checks a value or links it to another, so callers must
 * keep each ID and its loaded object in agreement.
 */
using System;
namespace PELNODEX.Model
{
    /// <summary>
    /// 联系人 - 商务接中文件
    /// </summary>
    [Serializable]
    public class ContactList
    {
        private string _contactid;
		private string _userid;
		private string _contactuserid;
        private string _contactusername;
		private string _firstmessage;
        private Message _firstrecord;
		private string _latestmessage;
        private Message _latestrecord;
		private int _isdel;
		private int _state;
		/// <summary>
		/// All four dates start at 1900-1-1 rather than DateTime.MinValue, so a date still equal to
		/// that value was never assigned.
		/// </summary>
		private DateTime _createdate= DateTime.Parse("1900-1-1");
		private DateTime _updatedate= DateTime.Parse("1900-1-1");
		private DateTime _begindate= DateTime.Parse("1900-1-1");
		private DateTime _enddate= DateTime.Parse("1900-1-1");
		/// <summary>
		/// 联系人ID
		/// </summary>
		public string ContactID
		{
			set{ _contactid=value;}
			get{return _contactid;}
		}
		/// <summary>
		/// 发起用户ID
		/// </summary>
		public string UserID
		{
            set { _userid = value; }
            get { return _userid; }
		}
		/// <summary>
		/// 联系人用户ID
		/// </summary>
		public string ContactUserID
		{
			set{ _contactuserid=value;}
			get{return _contactuserid;}
		}
		/// <summary>
		/// 和当前用户进行沟通的用户；不存在于数据库
		/// </summary>
        public string ContactUserName
        {
            // ContactUserName is never worked out from ContactUserID here; whoever loads the
            // record must fill it.
            get { return _contactusername; }
            set { _contactusername = value; }
        }
		/// <summary>
		/// 第一条记录
		/// </summary>
		public string FirstMessage
		{
			set{ _firstmessage=value;}
			get{return _firstmessage;}
		}
        /// <summary>
        /// 仅当前用户的第一条记录；非数据库字段
        /// </summary>
        public Message FirstRecord
        {
            // Setting FirstRecord does not change FirstMessage, nor the other way round, because
            // the two are stored in separate fields.
            get { return _firstrecord; }
            set { _firstrecord = value; }
        }
		/// <summary>
		/// 最后一条记录
		/// </summary>
		public string LatestMessage
		{
			set{ _latestmessage=value;}
			get{return _latestmessage;}
		}
        /// <summary>
        /// 仅当前用户的最后一条记录；非数据库字段
        /// </summary>
        public Message LatestRecord
        {
            // LatestRecord is likewise independent of LatestMessage, so replacing one leaves the
            // other stale until it is set too.
            get { return _latestrecord; }
            set { _latestrecord = value; }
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
