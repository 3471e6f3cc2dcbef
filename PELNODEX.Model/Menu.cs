/*
 * Describes one menu entry with its name, icon, page address and a ParentID string, plus flag,
 * state and date fields. It is a serializable value holder: ParentID is stored as text, with no
 * object link or child list, so any nesting is assembled by whoever reads these records.
 */
using System;
namespace PELNODEX.Model
{
    /// <summary>
    /// 菜单 - 商务接中文件
    /// </summary>
    [Serializable]
    public class Menu
    {
        private string _menuid;
		private string _menuname;
		private string _parentid;
		private string _iconpath;
		private string _pageurl;
		/// <summary>
		/// IsBack is a bool and starts false; IsDel and State start at 0.
		/// </summary>
		private bool _isback;
		private int _isdel;
		private int _state;
		/// <summary>
		/// Dates start at 1900-1-1, so one still at that value was not assigned.
		/// </summary>
		private DateTime _createdate= DateTime.Parse("1900-1-1");
		private DateTime _updatedate= DateTime.Parse("1900-1-1");
		private DateTime _begindate= DateTime.Parse("1900-1-1");
		private DateTime _enddate= DateTime.Parse("1900-1-1");
		public string MenuID
		{
			set{ _menuid=value;}
			get{return _menuid;}
		}
		public string MenuName
		{
			set{ _menuname=value;}
			get{return _menuname;}
		}
		public string ParentID
		{
			// Nothing stops ParentID from equalling MenuID, so code that walks parents must guard
			// against a loop.
			set{ _parentid=value;}
			get{return _parentid;}
		}
		public string IconPath
		{
			set{ _iconpath=value;}
			get{return _iconpath;}
		}
		public string PageUrl
		{
			set{ _pageurl=value;}
			get{return _pageurl;}
		}
		public bool IsBack
		{
			set{ _isback=value;}
			get{return _isback;}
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
