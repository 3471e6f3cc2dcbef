/*
 * Counts failed logins per IP address, with the time of the last update. It is a serializable
 * holder with pass-through properties.
 */
using System;

namespace PELNODEX.Model
{
	/// <summary>
	/// 授权登录日志数据实体
	/// </summary>
	[Serializable]
	public class FailedLogins
	{
		#region Private Members
		private string	_ipaddress;
		/// <summary>
		/// ErrorCount starts at 0. The setter takes any int, and this class does no counting or
		/// resetting itself.
		/// </summary>
		private int		_errorcount;
		private DateTime	_lastupdate = DateTime.Parse("1900-1-1");

		#endregion Private Members
		#region Publich Properties
		public string IpAddress
		{
			get {return _ipaddress;}
			set {_ipaddress = value;}
		}
		public int ErrorCount
		{
			get {return _errorcount;}
			set {_errorcount = value;}
		}
		public DateTime LastUpdate
		{
			get {return _lastupdate;}
			set {_lastupdate = value;}
		}

		#endregion Publich Properties
	}
}
