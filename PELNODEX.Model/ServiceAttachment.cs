/*
 * Links an image path and a video path, with a video length, to a service by ServiceID, plus a
 * soft-delete flag, a state and four dates. It is a serializable entity whose properties store
 * values unchanged.
 */
using System;

namespace PELNODEX.Model
{
	/// <summary>
	/// 服务项目附件数据实体
	/// </summary>
	[Serializable]
	public class ServiceAttachment
	{
		#region Private Members
		private string _attachmentid;
		private string _serviceid;
		/// <summary>
		/// Paths are kept as given. This class does not check that the files exist or that the
		/// strings are well-formed paths.
		/// </summary>
		private string	_imagepath;
		private string	_videopath;
        /// <summary>
        /// The video length is a string, not a number or TimeSpan, so no parsing or unit conversion
        /// happens here.
        /// </summary>
        private string _videolength;
		private int		_isdel;
		private int		_state;
		/// <summary>
		/// All four dates default to 1 January 1900, parsed from text whenever an instance is
		/// created.
		/// </summary>
		private DateTime	_updatedate = DateTime.Parse("1900-1-1");
		private DateTime	_createdate = DateTime.Parse("1900-1-1");
		private DateTime	_begindate	= DateTime.Parse("1900-1-1");
		private DateTime	_enddate	= DateTime.Parse("1900-1-1");

		#endregion Private Members
		#region Publich Properties
        public string VideoLength
        {
            get { return _videolength; }
            set { _videolength = value; }
        }
		public string AttachmentID
		{
			get {return _attachmentid;}
			set {_attachmentid = value;}
		}
		public string ServiceID
		{
			get {return _serviceid;}
			set {_serviceid = value;}
		}
		public string ImagePath
		{
			get {return _imagepath;}
			set {_imagepath = value;}
		}
		public string VideoPath
		{
			get {return _videopath;}
			set {_videopath = value;}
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
		public DateTime UpdateDate
		{
			get {return _updatedate;}
			set {_updatedate = value;}
		}
		public DateTime CreateDate
		{
			get {return _createdate;}
			set {_createdate = value;}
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
