/*
 * Stores a keyword's text with an integer counter, a soft-delete flag, a state and four dates. It
 * is a serializable entity with properties that pass values straight through to fields.
 */
using System;

namespace PELNODEX.Model
{
	/// <summary>
	/// 关键词数据实体
	/// </summary>
	[Serializable]
	public class Keyword
	{
		#region Private Members
		private string	_keyid;
		private string	_content;
		/// <summary>
		/// The counter starts at 0. Nothing in this class increments it or checks it for overflow;
		/// callers set the whole value.
		/// </summary>
		private int		_counter;
		private int		_isdel;
		private int		_state;
		/// <summary>
		/// All dates start at 1 January 1900, parsed from the string each time an instance is
		/// built.
		/// </summary>
		private DateTime	_createdate = DateTime.Parse("1900-1-1");
		private DateTime	_updatedate = DateTime.Parse("1900-1-1");
		private DateTime	_begindate	= DateTime.Parse("1900-1-1");
		private DateTime	_enddate	= DateTime.Parse("1900-1-1");
		#endregion Private Members
		#region Publich Properties
		public int Counter
		{
			get {return _counter;}
			set {_counter = value;}
		}
		public string KeyID
		{
			get {return _keyid;}
			set {_keyid = value;}
		}
		public string Content
		{
			get {return _content;}
			set {_content = value;}
		}
		public int IsDel
		{
			get {return _isdel;}
			set {_isdel = value;}
		}
		public int State
		{
			get {return _state;}
			set {_state = value;}
		}
		public DateTime CreateDate
		{
			get {return _createdate;}
			set {_createdate = value;}
		}
		public DateTime UpdateDate
		{
			get {return _updatedate;}
			set {_updatedate = value;}
		}
		public DateTime BeginDate
		{
			get {return _begindate;}
			set {_begindate = value;}
		}
		public DateTime EndDate
		{
			get {return _enddate;}
			set {_enddate = value;}
		}
		#endregion Publich Properties
	}
}
