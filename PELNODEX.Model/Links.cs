/*
 * Holds one home-page carousel entry, made of a name, an image path and a target URL, with the
 * usual flag, state and date fields. The serializable class only stores values. ImgPath and Url
 * are plain strings, so no path or URL format is checked.
 */
using System;
namespace PELNODEX.Model
{
    /// <summary>
    /// 首页图片轮播 - 商务接中文件
    /// </summary>
    [Serializable]
    public class Links
    {
        private string _linkid;
		private string _linkname;
		private string _imgpath;
		private string _url;
		private int _isdel;
		private int _state;
		/// <summary>
		/// Every date begins at 1900-1-1, so a BeginDate or EndDate still at that value was never
		/// assigned; nothing here checks that BeginDate comes before EndDate.
		/// </summary>
		private DateTime _createdate= DateTime.Parse("1900-1-1");
		private DateTime _updatedate= DateTime.Parse("1900-1-1");
		private DateTime _begindate= DateTime.Parse("1900-1-1");
		private DateTime _enddate= DateTime.Parse("1900-1-1");
		public string LinkID
		{
			set{ _linkid=value;}
			get{return _linkid;}
		}
		public string LinkName
		{
			set{ _linkname=value;}
			get{return _linkname;}
		}
		public string ImgPath
		{
			set{ _imgpath=value;}
			get{return _imgpath;}
		}
		public string Url
		{
			set{ _url=value;}
			get{return _url;}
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
