using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI;

namespace PELNODEX.Common
{
    /// <summary>
    /// 页面基类
    /// </summary>
    public class PageBase : Page
    {
        /// <summary>
        /// MD5摘要, 32位十六进制大写
        /// </summary>
        public string EncryptMD5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""));
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }

        /// <summary>
        /// 当前请求的站点地址, 如http://host:port
        /// </summary>
        public string GetHostAddress()
        {
            return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority);
        }
    }
}
