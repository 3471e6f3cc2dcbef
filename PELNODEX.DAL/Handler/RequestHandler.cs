/*
 * Collects RequestInfo rows from an iBATIS row callback, attaching to each one the UserInfo looked
 * up by its UserID before adding it to the public requestlist.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using IBatisNet.DataMapper;

using PELNODEX.Model;
using PELNODEX.DAL.Dao;
using PELNODEX.DAL.Interface;


namespace PELNODEX.DAL.Handler
{
    public class RequestHandler
    {
        /// <summary>
        /// Never cleared, so one handler instance gathers rows from every query it is used with.
        /// </summary>
        public IList<RequestInfo> requestlist = new List<RequestInfo>();
        public void GetFullList(object sender, Object parameterObj, IList list)
        {
            RequestInfo request = GetFullRequest(sender);
            if (request != null) { requestlist.Add(request); }
        }

        public RequestInfo GetFullRequest(Object sender)
        {
            try
            {
                if (sender != null)
                {
                    RequestInfo request = (RequestInfo)sender;
                    UserInfo userinfo = new UserInfo();
                    userinfo.UserID = request.UserID;
                    // Costs one extra user lookup per row, through the UserInfoSqlMapDao
                    // singleton, with a probe object that carries only UserID.
                    UserInfo user = UserInfoSqlMapDao.Instance.GetDetail(userinfo);
                    request.User = user;
                    return request;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a sender that is not a RequestInfo, is wrapped with this
                // message prefix and kept as the inner exception.
                throw new System.Exception("Error executing RequestHandler,  Cause: " + ex.Message, ex);
            }
        }
    }
}
