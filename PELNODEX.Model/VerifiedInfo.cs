/*
 * Wraps a user profile passed to the constructor; User has no setter, so that reference cannot be
 * replaced afterwards.
 */
using System;
namespace PELNODEX.Model
{
    /// <summary>
    /// 实名认证验证信息 - 商务接中文件
    /// </summary>
    [Serializable]
    public class VerifiedInfo
    {
        public VerifiedInfo(UserInfo user)
        {
            _user = user;
        }

        private UserInfo _user = null;
        public UserInfo User
        {
            get { return _user; }
        }
    }
}
