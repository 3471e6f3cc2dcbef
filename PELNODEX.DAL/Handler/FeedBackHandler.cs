/*
 * Serves as the row callback for FeedBackSqlMapDao.GetFeedBackPage: each feedback row gets its
 * User loaded by UserId and is collected in feedbacklist.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PELNODEX.Model;
using PELNODEX.DAL.Dao;
using IBatisNet.DataMapper;

namespace PELNODEX.DAL.Handler
{
    public class FeedBackHandler
    {
        public IList<FeedBack> feedbacklist = new List<FeedBack>();

        public void GetFullList(object sender, object parameterObj, IList list)
        {
            FeedBack feedback = GetFullFeedBack(sender);
            if (feedback != null)
            {
                feedbacklist.Add(feedback);
            }
        }

        private FeedBack GetFullFeedBack(object sender)
        {
            try
            {
                if (sender != null)
                {
                    FeedBack feedback = (FeedBack)sender;
                    UserInfo user = new UserInfo();
                    user.UserID = feedback.UserId;
                    UserInfo buyer = UserInfoSqlMapDao.Instance.GetDetail(user);
                    // User is assigned even when the lookup returns null, so callers must allow
                    // for a feedback without a User.
                    feedback.User = buyer;
                    return feedback;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                // Failures, including a row that is not a FeedBack, are rethrown wrapped with this
                // handler's name, keeping the original as InnerException.
                throw new Exception("Error executing FeedBackHandler,  Cause: " + e.Message, e);
            }
        }
    }
}
