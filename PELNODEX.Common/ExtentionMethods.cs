using System.Web;

namespace PELNODEX.Common
{
    /// <summary>
    /// 扩展方法
    /// </summary>
    public static class ExtentionMethods
    {
        /// <summary>
        /// HTML编码, null仍为null
        /// </summary>
        public static string HTMLEnCode(this string text)
        {
            return HttpUtility.HtmlEncode(text);
        }
    }
}
