/*
 * Describes a service category: id, name, a sort sequence, a color string, a soft-delete flag, a
 * state and four dates. It is serializable, and its properties write straight to fields with no
 * checks.
 */
using System;

namespace PELNODEX.Model
{
	/// <summary>
	/// 服务类别数据实体
	/// </summary>
	[Serializable]
	public class ServiceCategory
	{
		#region Private Members
		private string	_categoryid;
		private string	_categoryname;
		/// <summary>
		/// Sequence is a double, so fractional values such as 1.5 can place a category between 1
		/// and 2 without renumbering the others. Equality tests on it follow floating-point rules.
		/// </summary>
		private double	_sequence;
        /// <summary>
        /// color starts as null, and this class does not check its format.
        /// </summary>
        string color;
		private int		_isdel;
		private int		_state;
		/// <summary>
		/// Dates start at 1 January 1900, parsed from the string for each new instance.
		/// </summary>
		private DateTime	_createdate = DateTime.Parse("1900-1-1");
		private DateTime	_updatedate = DateTime.Parse("1900-1-1");
		private DateTime	_begindate	= DateTime.Parse("1900-1-1");
		private DateTime	_enddate	= DateTime.Parse("1900-1-1");

		#endregion Private Members
		#region Publich Properties
		public string CategoryID
		{
			get {return _categoryid;}
			set {_categoryid = value;}
		}
		public string CategoryName
		{
			get {return _categoryname;}
			set {_categoryname = value;}
		}
		public double Sequence
		{
			get {return _sequence;}
			set {_sequence = value;}
		}
        public string Color
        {
            get { return this.color; }
            set { this.color = value; }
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
