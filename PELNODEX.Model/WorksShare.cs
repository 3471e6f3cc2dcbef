/*
 * Describes one shared work: who shared it, which service it belongs to, an attachment path and
 * format code, and a description. Alongside UserID and ServiceID it can carry loaded User and
 * ServiceInfo objects, which no accessor keeps in step with the IDs. Every property is an
 * expression-bodied get/set over its own field.
 */
using System;
namespace PELNODEX.Model
{
    /// <summary>
    /// 作品分享 - 商务接中文件
    /// </summary>
    [Serializable]
    public class WorksShare
    {
        private UserInfo _user;
        private ServiceInfo _serviceinfo;
        private string _shareid;
        private string _userid;
        private string _serviceid;
        private int _attachformat;
        private string _attachpath;
        private int _statusid;
        private string _description;
        private int _isdel;
        private int _state;
        /// <summary>
        /// Unlike the 1900-1-1 defaults elsewhere in this model, these dates have no initializer
        /// and start at DateTime.MinValue, so a test for 1900-1-1 will not spot an unset one here.
        /// </summary>
        private DateTime _createdate;
        private DateTime _updatedate;
        private DateTime _begindate;
        private DateTime _enddate;

        public UserInfo User { get => _user; set => _user = value; }
        public ServiceInfo ServiceInfo { get => _serviceinfo; set => _serviceinfo = value; }
        public string ShareID { get => _shareid; set => _shareid = value; }
        public string UserID { get => _userid; set => _userid = value; }
        public string ServiceID { get => _serviceid; set => _serviceid = value; }
        public int AttachFormat { get => _attachformat; set => _attachformat = value; }
        public string AttachPath { get => _attachpath; set => _attachpath = value; }
        public int StatusID { get => _statusid; set => _statusid = value; }
        public string Description { get => _description; set => _description = value; }
        public int IsDel { get => _isdel; set => _isdel = value; }
        public int State { get => _state; set => _state = value; }
        public DateTime CreateDate { get => _createdate; set => _createdate = value; }
        public DateTime UpdateDate { get => _updatedate; set => _updatedate = value; }
        public DateTime BeginDate { get => _begindate; set => _begindate = value; }
        public DateTime EndDate { get => _enddate; set => _enddate = value; }
    }
}
