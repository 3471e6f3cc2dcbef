/*
 * Business logic for user accounts: a lazily created singleton over the UserInfo DAO that uses the
 * mapper from BaseBLL for transactions. Registration creates a user in state 0, stores a random
 * activation code and mails a link whose key is derived from the user ID and that code. Activate
 * recomputes the key from the stored code, deletes the code and marks the user normal. Login tries
 * the given text as a user name, then as an email. Every user write goes through Update, which
 * HTML-encodes three text fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PELNODEX.Model;
using PELNODEX.DAL;
using PELNODEX.DAL.Interface;
using IBatisNet.DataAccess;
using System.Collections;
using System.Security.Cryptography;
using System.Web;
using PELNODEX.Common;
using PELNODEX.Common.Enum;

namespace PELNODEX.BLL
{
    /// <summary>
    /// UserInfo业务逻辑
    /// </summary>
    public class UserInfoBLL : BaseBLL
    {

        /// <summary>
        /// DaoManager
        /// </summary>
        private IDaoManager daoManager = ServiceConfig.Instance.DaoManager;

        /// <summary>
        /// 数据库访问接口
        /// </summary>
        private IUserInfoDao dao = null;

        /// <summary>
        /// 构造方法
        /// </summary>
        private UserInfoBLL()
        {
            // Binds the shared UserInfo DAO. The SqlMap used for transactions comes from BaseBLL's
            // field initializer, which has already run.
            dao = DAL.Dao.UserInfoSqlMapDao.Instance;
        }

        private static UserInfoBLL instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// 实例
        /// </summary>
        public static UserInfoBLL Instance
        {
            get
            {
                // Double-checked locking, so concurrent first calls build only one instance.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new UserInfoBLL();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// 取数据库记录集总数
        /// </summary>
        /// <returns>数据库记录集总数</returns>
        public int GetMaxCounts()
        {
            try
            {
                int result = dao.GetMaxCounts();
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 取数据库记录列表，全表查询
        /// </summary>
        /// <returns>数据库记录列表</returns>
        public IList<UserInfo> GetList()
        {
            try
            {
                IList<UserInfo> result = dao.GetList();
                return result;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 条件查询
        /// </summary>
        /// <param name="TopCounts">返回行数</param>
        /// <param name="userinfo">业务实体</param>
        /// <returns>数据库记录</returns>
        private IList<UserInfo> GetListByParameters(object TopCounts, UserInfo userinfo)
        {
            try
            {
                Hashtable hashtable = new Hashtable();
                // Only the row limit is sent, under the key TopCounts.
                hashtable.Add("TopCounts", TopCounts);
                IList<UserInfo> result = dao.GetListByParameters(hashtable);
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据主键查找数据库记录
        /// </summary>
        /// <param name="userid">主键</param>
        /// <returns>业务实体</returns>
        public UserInfo GetDetail(string userid)
        {
            try
            {
                UserInfo search = new UserInfo();
                search.UserID = userid;
                // The probe has only UserID set, and the DAO result replaces it, so null means no
                // such user.
                search = dao.GetDetail(search);
                if (search != null)
                {
                    // A blank photo path is replaced by the default avatar on the returned object.
                    // Code that later saves this object will store that default path.
                    search.PhotoPath = string.IsNullOrWhiteSpace(search.PhotoPath) ? "/!images/avatar.jpg" : search.PhotoPath;
                    return search;
                }
                else
                    return null;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="userinfo">业务实体</param>
        /// <returns>影响行数</returns>
        public int Update(UserInfo userinfo)
        {
            try
            {
                // Decoded first, so fields read back already encoded are not encoded again.
                userinfo.Description = ExtentionMethods.HTMLEnCode(HttpUtility.HtmlDecode(userinfo.Description));
                // The fields are rewritten on the caller's own object, so after Update returns the
                // caller holds the encoded text.
                userinfo.RealName = ExtentionMethods.HTMLEnCode(HttpUtility.HtmlDecode(userinfo.RealName));
                userinfo.Address = ExtentionMethods.HTMLEnCode(HttpUtility.HtmlDecode(userinfo.Address));
                return dao.Update(userinfo);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据主键删除记录
        /// </summary>
        /// <param name="userid">主键</param>
        /// <returns>影响行数</returns>
        public int Delete(string userid)
        {
            try
            {
                // Deletes by primary key. The overload below passes the whole entity.
                return dao.Delete(userid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="userinfo">业务实体</param>
        /// <returns>影响行数</returns>
        public int Delete(UserInfo userinfo)
        {
            try
            {
                return dao.Delete(userinfo);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 按用户名查找用户
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <returns>用户对象，不存在时为null</returns>
        public UserInfo GetDetailByName(string userName)
        {
            try
            {
                UserInfo search = new UserInfo();
                // The probe has only UserName set. GetDetailByEmail does the same with Email, and
                // FirstStepOfRegister uses both to reject duplicates.
                search.UserName = userName;
                return dao.GetDetail(search);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 按用邮箱查找用户
        /// </summary>
        /// <param name="email">email</param>
        /// <returns>用户对象，不存在时为null</returns>
        public UserInfo GetDetailByEmail(string email)
        {
            try
            {
                UserInfo search = new UserInfo();
                search.Email = email;
                return dao.GetDetail(search);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 注册新用户
        /// </summary>
        /// <param name="user">用户对象</param>
        /// <param name="userID">返回生成的UserID号</param>
        /// <returns>状态码</returns>
        public string FirstStepOfRegister(UserInfo user, out string userID)
        {
            try
            {
                // The GUID is assigned before any check, so on a duplicate (201 or 202) the out
                // parameter still holds an ID for a user that was never saved.
                userID = Guid.NewGuid().ToString();
                user.UserID = userID;
                // The role ID is looked up by name through RoleInfoBLL on each registration.
                user.RoleID = RoleInfoBLL.Instance.GetRoleIDByName("visitor");//默认为访客角色
                // State 0 is also what ChangeEmail sets before resending the activation mail.
                // Activate replaces it with UserState.正常.
                user.State = 0;
                user.IsDel = (int)mellerexDel.NoDel;
                user.CreateDate = System.DateTime.Now;
                user.UpdateDate = System.DateTime.Now;
                user.BeginDate = System.DateTime.Now;
                user.EndDate = System.DateTime.Now;
                // Needs a live HttpContext: without a request, HttpContext.Current is null and the
                // catch returns "110". A missing cookie leaves its WMAS field as an empty string.
                HttpCookie userKeyCookie = HttpContext.Current.Request.Cookies["nwr_wmas_userkey"];
                HttpCookie ciKeyCookie = HttpContext.Current.Request.Cookies["nwr_wmas_cikey"];
                user.WMAS_UK = userKeyCookie == null ? "" : userKeyCookie.Value;
                user.WMAS_CK = ciKeyCookie == null ? "" : ciKeyCookie.Value;
                //Email不能重复
                if (GetDetailByEmail(user.Email) != null)
                    return "201";
                //用户名不能重复
                if (GetDetailByName(user.UserName) != null)
                    return "202";
                // The user and the activation code are kept only if the mail goes out.
                SqlMap.BeginTransaction();
                //写入数据库
                dao.Add(user);
                //发送激活邮件
                SendActiveEmail(user);
                // Commits only after both the insert and SendActiveEmail have returned. If the
                // mail call throws, the catch rolls back and the method returns "110".
                SqlMap.CommitTransaction();
                return "100";//激活邮件发送成功
            }
            catch
            {
                // The rollback is guarded because a failure can happen before BeginTransaction, in
                // the cookie reads or duplicate lookups, when no session exists yet.
                if (SqlMap.IsSessionStarted)
                    SqlMap.RollBackTransaction();
                // On any failure the out ID is cleared and the fixed code "110" is returned. The
                // exception is not passed on.
                userID = string.Empty;
                return "110"; //未知错误
            }
        }

        /// <summary>
        /// 发送激活邮件
        /// </summary>
        /// <param name="user">用户对象</param>
        public void SendActiveEmail(UserInfo user)
        {
            //写入数据库
            ActivationCode model = new ActivationCode();
            // The code row is added before the mail goes out, so a mail failure leaves the row in
            // place unless a caller's transaction rolls it back.
            model.ACID = Guid.NewGuid().ToString();
            model.UserID = user.UserID;
            // Four-digit code from 1000 to 9998; see GetSecureCode.
            model.Code = GetSecureCode(1000, 9999).ToString();
            model.Status = (int)ActivationCodeStatus.用户激活码;
            model.CreateDate = System.DateTime.Now;
            model.EndDate = System.DateTime.Now;
            ActivationCodeBLL.Instance.Add(model);
            //发送邮件
            string email = user.Email;
            string subject = "PELNODEX（示例站）注册帐户激活";
            StringBuilder cont = new StringBuilder();
            cont.Append("感谢您注册成为我们的会员，请点击以下连接激活您的账户：");
            // The link carries the user ID and a key derived from the ID and the code. The code
            // itself never appears in the mail.
            cont.AppendFormat("<br /><a href='{0}'>点此激活</a><br />", new PageBase().GetHostAddress() + "/Pages/UserActive.aspx?userid=" + user.UserID + "&key=" + GetActiveKey(user.UserID, model.Code));
            MailHelper mh = new MailHelper();
            mh.SendMail(email, subject, cont);
        }

        /// <summary>
        /// 生成指定范围内的安全随机数
        /// </summary>
        /// <param name="minValue">最小值（含）</param>
        /// <param name="maxValue">最大值（不含）</param>
        /// <returns>随机数</returns>
        private static int GetSecureCode(int minValue, int maxValue)
        {
            // Four bytes from the cryptographic generator give a random 32-bit unsigned value.
            byte[] bytes = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            uint value = BitConverter.ToUInt32(bytes, 0);
            // Maps the value into [minValue, maxValue) by remainder. With 1000 and 9999 the span
            // is 8999, so a value of 9000 gives 9000 % 8999 = 1 and a result of 1001. The largest
            // possible result is 9998.
            return minValue + (int)(value % (uint)(maxValue - minValue));
        }

        /// <summary>
        /// 获取激活用的key
        /// </summary>
        /// <param name="userid">userid</param>
        /// <param name="code">code</param>
        /// <returns>key</returns>
        private string GetActiveKey(string userid, string code)
        {
            PageBase pb = new PageBase();
            // Hashes in two rounds: first the code, then the user ID joined with that first hash.
            var codeMD5 = pb.EncryptMD5(code);
            var userMD5 = pb.EncryptMD5(userid + codeMD5);
            // Keeps 8 characters starting at index 6 of the second hash. Activate recomputes the
            // key through this same method, so link and check always use the same slice.
            string key = userMD5.Substring(6, 8);
            return key;
        }

        /// <summary>
        /// 激活帐户
        /// </summary>
        /// <param name="userid">userid</param>
        /// <param name="key">key</param>
        /// <returns>是否激活成功</returns>
        public bool Activate(string userid, string key)
        {
            //从访问记录找到激活码
            ActivationCode codeModel = ActivationCodeBLL.Instance.GetCodeByUserIDAndStatus(userid, (int)ActivationCodeStatus.用户激活码);
            // No code row for this user with the activation status means nothing is pending, so
            // the method returns false.
            if (codeModel != null)
            {
                //如果Key匹配
                if (key == GetActiveKey(userid, codeModel.Code))
                {
                    codeModel.Status = (int)ActivationCodeStatus.空闲;
                    // Deleting the code makes the link single-use: a second visit finds no code
                    // and returns false.
                    ActivationCodeBLL.Instance.Delete(codeModel);
                    // Read through the DAO, so GetDetail's default photo is not saved.
                    UserInfo user = new UserInfo();
                    user.UserID = userid;
                    // The user row is expected to exist here, because the next line uses the
                    // result directly.
                    user = dao.GetDetail(user);
                    user.State = (int)UserState.正常;
                    // Update re-encodes the text fields and returns the affected row count. Any
                    // count above zero counts as success.
                    return Update(user) > 0;
                }
                else
                    return false;
            }
            else
                return false;
        }


        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="userNameOrEmail">用户名或邮箱</param>
        /// <param name="password">密码</param>
        /// <param name="isEmail">是否为email</param>
        /// <returns>用户对象，登录失败时为null</returns>
        private UserInfo Login(string userNameOrEmail, string password, bool isEmail)
        {
            UserInfo find = new UserInfo();
            if (isEmail)
                find.Email = userNameOrEmail;
            else
                find.UserName = userNameOrEmail;
            // The lookup matches on the password exactly as passed in, so the caller must supply
            // it in the form in which it is stored.
            find.Password = password;
            IList list = dao.GetUserByUserInfo(find);
            if (list.Count > 0)
            {
                // Only the first matching row is used.
                return list[0] as UserInfo;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 通过email登录
        /// </summary>
        /// <param name="userEmail">email</param>
        /// <param name="password">密码</param>
        /// <returns>用户对象，登录失败时为null</returns>
        private UserInfo LoginByUserEmail(String userEmail, string password)
        {
            return Login(userEmail, password, true);
        }

        /// <summary>
        /// 用户登录通过用户名或email
        /// </summary>
        /// <param name="userName">用户名或email</param>
        /// <param name="password">密码</param>
        /// <returns>用户对象，登录失败时为null</returns>
        public UserInfo Login(string userName, string password)
        {
            try
            {
                // The text is tried as a user name first. Only if no row matches is the same text
                // tried as an email.
                UserInfo user = Login(userName, password, false);
                if (user == null)
                    user = LoginByUserEmail(userName, password);

                if (user != null)
                {
                    user.LastLogin = DateTime.Now;
                    // Saving LastLogin goes through Update, so the three text fields are
                    // re-encoded. The default avatar is applied after the save, so it is not
                    // stored.
                    Instance.Update(user);
                    user.PhotoPath = string.IsNullOrWhiteSpace(user.PhotoPath) ? "/!images/avatar.jpg" : user.PhotoPath;
                }
                return user;
            }
            catch
            {
                // Any exception, including a database failure, is reported as a failed login by
                // returning null.
                return null;
            }
        }

        /// <summary>
        /// 根据UserName得到UserID
        /// </summary>
        public string GetUserIdByUserName(string username)
        {
            try
            {
                return dao.GetUserIdByUserName(username);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 分页
        /// </summary>
        public IList<UserInfo> GetPagedList(NetPager pager)
        {
            try
            {
                // The pager is handed to the DAO, which performs the paging.
                return dao.GetPagedList(pager);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 获得用户名，不存在返回"用户不存在"
        /// </summary>
        public string GetUserName(string userid)
        {
            try
            {
                // Uses GetDetail, so a missing user gives the fixed text "用户不存在" rather than an
                // exception.
                var user = GetDetail(userid);
                if (user == null)
                    return "用户不存在";
                else
                    return user.UserName;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 发送找回密码的邮件
        /// </summary>
        /// <param name="user">用户对象</param>
        public void SendRetrievePasswordEmail(UserInfo user)
        {
            try
            {
                // The code is drawn from 1000 to 9998 and stored as an ActivationCode row with the
                // password-retrieval status.
                int code = GetSecureCode(1000, 9999);
                string url = "";
                string title = "示例站密码找回";
                string email = user.Email;
                MailHelper mh = new MailHelper();
                StringBuilder cont = new StringBuilder();
                ActivationCode ac = new ActivationCode();
                ac.ACID = Guid.NewGuid().ToString();
                ac.UserID = user.UserID;
                ac.Code = code.ToString();
                ac.Status = (int)ActivationCodeStatus.密码找回;
                ac.CreateDate = DateTime.Now;
                ac.EndDate = DateTime.Now;
                ActivationCodeBLL.Instance.Add(ac);//写入数据库

                // The key must be computed from the same code string that was just stored.
                string key = GetRetrieveKey(user.UserID, ac.Code);
                string host = new PageBase().GetHostAddress();
                // The link carries the user ID and the key, not the code itself.
                url = host + "/Pages/Password.aspx?uid=" + user.UserID + "&s=" + key;

                cont.Append("尊敬的示例站用户：<br />");
                cont.Append("您好！<br />");
                cont.Append("您在示例站上申请了找回密码，请点击以下链接确认更改。<br />");
                cont.Append(String.Format("<a href='{0}'>点此找回密码</a>", url));
                cont.Append("如果上面的链接无法点击，您也可以复制以下链接到您浏览器的地址栏内，然后按“回车”键打开预设页面，完成密码的找回。<br />");
                cont.Append(url+"<br />");
                cont.Append("谢谢!<br />今后请继续关注AUV5(示例站)。");
                mh.SendMail(email, title, cont);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据UserID和验证码生成找回密码用的Key
        /// </summary>
        /// <param name="userID">UserID</param>
        /// <param name="code">验证码</param>
        /// <returns>Key，用户不存在时为null</returns>
        public string GetRetrieveKey(string userID, string code)
        {
            string key = null;
            // Loads the user again by ID to read the current user name and password.
            UserInfo user = UserInfoBLL.Instance.GetDetail(userID);
            if (user != null)
            {
                string userName = user.UserName;
                string password = user.Password;
                // The hash input joins the user ID, user name, stored password and code, so the
                // same key comes out only while all four are unchanged. Six characters from index
                // 7 are kept.
                string md5 = new PageBase().EncryptMD5(userID + userName + password + code);
                key = md5.Substring(7, 6);
            }
            return key;
        }

        /// <summary>
        /// 返回该IP在15分钟内的登录失败次数，
        /// 超过15分钟则重新计数
        /// </summary>
        /// <param name="ip">IP地址</param>
        /// <param name="update">是否记录本次登录失败</param>
        /// <returns>登录失败次数</returns>
        public int FaildLoginLog(string ip, bool update)
        {
            try
            {
                //查找IP
                FailedLogins faild = FailedLoginsBLL.Instance.GetDetail(ip);
                if (faild != null)
                {
                    // The window is 15 minutes from LastUpdate, which only a reset moves. Example:
                    // after a reset at time T with count 1, a failure at T+10 stores and returns
                    // 2, and a check at T+16 falls into the else branch.
                    if (faild.LastUpdate.AddMinutes(15) > System.DateTime.Now)
                    {
                        //15分钟内
                        //登录失败
                        if (update)
                        {
                            FailedLoginsBLL.Instance.AddFailedLoginCount(ip);
                            // The returned number is the earlier read plus one, not a fresh read
                            // after the increment.
                            return faild.ErrorCount + 1;
                        }
                        else
                            return faild.ErrorCount;
                    }
                    else
                    {
                        //超过15分钟
                        if (update)
                        {
                            // Past the window, a failure restarts the count at 1 in the same row,
                            // while a plain check returns 0 without writing.
                            FailedLoginsBLL.Instance.AddOrResetFailedLoginRecord(ip);
                            return 1;
                        }
                        else
                            return 0;
                    }
                }
                else
                {
                    //此IP无纪录
                    if (update)
                    {
                        // The first failure from this IP creates the row with count 1.
                        FailedLoginsBLL.Instance.AddOrResetFailedLoginRecord(ip);
                        return 1;
                    }
                    else
                        return 0;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 更改邮箱
        /// </summary>
        /// <param name="userid">userid</param>
        /// <param name="email">新邮箱</param>
        public void ChangeEmail(string userid, string email)
        {
            try
            {
                // The transaction spans the Update and SendActiveEmail calls below. An exception
                // in either rolls it back and is rethrown.
                SqlMap.BeginTransaction();
                UserInfo user = GetDetail(userid);
                if(user!=null)
                {
                    user.Email=email;
                    user.UpdateDate=DateTime.Now;
                    // The account goes back to state 0 until the new address is confirmed through
                    // the activation link, which sets it to normal.
                    user.State=0;
                    Update(user);
                    SendActiveEmail(user);
                }
                // When no user matches, nothing is written and the empty transaction is committed.
                SqlMap.CommitTransaction();
            }
            catch (Exception ex)
            {
                SqlMap.RollBackTransaction();
                throw;
            }
        }
    }
}
