/*
 * Holds one activation code record as a serializable bag of values: an id, the owning user's id,
 * the code text, an integer status and a create and end date. Each value sits behind a get/set
 * property that stores whatever it is given, with no checks.
 */
using System;

namespace PELNODEX.Model
{
	/// <summary>
	/// 激活码数据实体
	/// </summary>
	[Serializable]
	public class ActivationCode
	{
		#region Private Members
		private string	_acid;
		private string	_userid;
		private string	_code;
		private int		_status;
		/// <summary>
		/// Both dates start at 1 January 1900. The date is parsed from the text "1900-1-1" each
		/// time an instance is built, so a record that was never filled in can be told apart by
		/// that date.
		/// </summary>
		private DateTime	_createdate = DateTime.Parse("1900-1-1");
		private DateTime	_enddate	= DateTime.Parse("1900-1-1");

		#endregion Private Members
		#region Publich Properties
		public string ACID
		{
			get {return _acid;}
			set {_acid = value;}
		}
		public string UserID
		{
			get {return _userid;}
			set {_userid = value;}
		}
		public string Code
		{
			get {return _code;}
			set {_code = value;}
		}
		public int Status
		{
			get {return _status;}
			set {_status = value;}
		}
		public DateTime CreateDate
		{
			get {return _createdate;}
			set {_createdate = value;}
		}
		public DateTime EndDate
		{
			get {return _enddate;}
			set {_enddate = value;}
		}

		#endregion Publich Properties
	}
}
