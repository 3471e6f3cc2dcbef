/*
 * Records that a user has marked a service by pairing UserID with ServiceID, in a serializable
 * object with plain get/set properties and no checks, so a duplicate pair or a null ID is accepted
 * as given.
 */
using System;
namespace PELNODEX.Model
{
    /// <summary>
    /// 我的收藏 - 商务接中文件
    /// </summary>
    [Serializable]
    public class Favorite
    {
        private string _favoriteid;
		private string _userid;
		private string _serviceid;
		/// <summary>
		/// IsDel and State are plain ints that start at 0; their other values come from whoever
		/// writes them, not from this class.
		/// </summary>
		private int _isdel;
		private int _state;
		/// <summary>
		/// CreateDate, UpdateDate, BeginDate and EndDate each start at 1900-1-1, so a date still at
		/// that value was never set.
		/// </summary>
		private DateTime _createdate= DateTime.Parse("1900-1-1");
		private DateTime _updatedate= DateTime.Parse("1900-1-1");
		private DateTime _begindate= DateTime.Parse("1900-1-1");
		private DateTime _enddate= DateTime.Parse("1900-1-1");
		public string FavoriteID
		{
			set{ _favoriteid=value;}
			get{return _favoriteid;}
		}
		public string UserID
		{
			set{ _userid=value;}
			get{return _userid;}
		}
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
