using System;
using System.IO;
using System.Web;

namespace PELNODEX.Common
{
    /// <summary>
    /// 文件操作
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// 不重复的文件名, 不带扩展名
        /// </summary>
        public static string GetUniqueFileName()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        /// <summary>
        /// 复制站点内的文件, 目标文件夹不存在时建立, 已有的目标文件被覆盖
        /// </summary>
        public static void Copy(string src, string dest)
        {
            string target = HttpContext.Current.Server.MapPath(dest);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(HttpContext.Current.Server.MapPath(src), target, true);
        }
    }
}
