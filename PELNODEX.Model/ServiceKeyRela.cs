/*
 * Links one service to one keyword by ID, and also carries the keyword text in Keyword. The
 * serializable class stores each value as given. Keyword and KeyID are separate fields that no
 * setter keeps in agreement, and nothing rejects a repeated service-and-keyword pair.
 */
using System;
namespace PELNODEX.Model
{
    /// <summary>
    /// 服务提供商与关键字的关系表 - 商务接中文件
    /// </summary>
    [Serializable]
    public class ServiceKeyRela
    {
        private string _relaid;
		private string _keyid;
        /// <summary>
        /// Keyword starts as null and is not filled from KeyID here, so code that shows it must
        /// assign it first.
        /// </summary>
        private string _keyword;
		private string _serviceid;
		/// <summary>
		/// IsDel and State start at 0.
		/// </summary>
		private int _isdel;
		private int _state;
		/// <summary>
		/// All dates start at 1900-1-1, which marks a date that was never set.
		/// </summary>
		private DateTime _createdate= DateTime.Parse("1900-1-1");
		private DateTime _updatedate= DateTime.Parse("1900-1-1");
		private DateTime _begindate= DateTime.Parse("1900-1-1");
		private DateTime _enddate= DateTime.Parse("1900-1-1");
        /// <summary>
        /// 服务所属的关键字
        /// </summary>
        public string Keyword
        {
            set { _keyword = value; }
            get { return _keyword; }
        }
		/// <summary>
		/// 表记录ID
		/// </summary>
		public string RelaID
		{
			set{ _relaid=value;}
			get{return _relaid;}
		}
		/// <summary>
		/// 关键字ID
		/// </summary>
		public string KeyID
		{
			set{ _keyid=value;}
			get{return _keyid;}
		}
		/// <summary>
		/// 服务ID
		/// </summary>
		public string ServiceID
		{
			set{ _serviceid=value;}
			get{return _serviceid;}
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
