using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;

namespace PELNODEX.Common
{
    /// <summary>
    /// 视频转换, 调用ffmpeg: 视频转为FLV, 截取封面图片
    /// </summary>
    public class FormatConverter
    {
        /// <summary>
        /// vHEIGHT320: 高320的FLV视频; vOnlyPix160: 只截取高160的封面图片; FLV2: 原尺寸的FLV视频;
        /// Screen: 只截取原尺寸的封面图片
        /// </summary>
        public enum VideoType
        {
            vHEIGHT320,
            vOnlyPix160,
            FLV2,
            Screen
        }

        public FormatConverter()
        {
            DestVideo = "";
            DestImage = "";
            VideoLength = "";
        }

        /// <summary>
        /// 视频的站点内路径(目标文件夹中同名的.flv), 不存在时为""
        /// </summary>
        public string DestVideo { get; set; }

        /// <summary>
        /// 封面图片的站点内路径, 未截取时为""
        /// </summary>
        public string DestImage { get; set; }

        /// <summary>
        /// 源视频的时长, 如00:01:05
        /// </summary>
        public string VideoLength { get; set; }

        /// <summary>
        /// 转换视频
        /// </summary>
        /// <param name="srcFile">源视频的物理路径</param>
        /// <param name="destFolder">目标文件夹的站点内路径, 以/结尾</param>
        /// <param name="fileName">目标文件名, 不带扩展名</param>
        /// <param name="type">转换类型</param>
        /// <param name="makeImage">是否截取封面图片</param>
        /// <param name="skipFirstFrame">封面图片是否不用第一帧</param>
        /// <returns>成功为"", 否则为错误信息</returns>
        public string Convert(string srcFile, string destFolder, string fileName, VideoType type, bool makeImage, bool skipFirstFrame)
        {
            try
            {
                if (!File.Exists(srcFile))
                {
                    return "源文件不存在: " + srcFile;
                }
                string folder = HttpContext.Current.Server.MapPath(destFolder);
                Directory.CreateDirectory(folder);
                string log;
                Run("-i \"" + srcFile + "\"", out log);
                Match duration = Regex.Match(log, @"Duration: (\d+):(\d+):(\d+(?:\.\d+)?)");
                if (!duration.Success)
                {
                    return "不是视频文件: " + srcFile;
                }
                TimeSpan length = new TimeSpan(0, int.Parse(duration.Groups[1].Value), int.Parse(duration.Groups[2].Value), 0)
                    + TimeSpan.FromSeconds(double.Parse(duration.Groups[3].Value, CultureInfo.InvariantCulture));
                VideoLength = new TimeSpan(length.Hours, length.Minutes, length.Seconds).ToString();

                string video = Path.Combine(folder, fileName + ".flv");
                if (type == VideoType.vHEIGHT320 || type == VideoType.FLV2)
                {
                    string scale = type == VideoType.vHEIGHT320 ? "-vf scale=-2:320 " : "";
                    if (Run("-y -i \"" + srcFile + "\" " + scale + "-ar 22050 \"" + video + "\"", out log) != 0)
                    {
                        return log;
                    }
                }
                if (File.Exists(video))
                {
                    DestVideo = destFolder + fileName + ".flv";
                }
                if (makeImage)
                {
                    double seek = skipFirstFrame ? Math.Min(1.0, length.TotalSeconds / 2) : 0;
                    string scale = type == VideoType.vOnlyPix160 ? "-vf scale=-2:160 " : "";
                    string image = Path.Combine(folder, fileName + ".jpg");
                    Run("-y -ss " + seek.ToString("0.###", CultureInfo.InvariantCulture) + " -i \"" + srcFile + "\" -frames:v 1 " + scale + "\"" + image + "\"", out log);
                    if (!File.Exists(image))
                    {
                        return log;
                    }
                    DestImage = destFolder + fileName + ".jpg";
                }
                return "";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// 运行ffmpeg, 返回退出码, log为其输出
        /// </summary>
        private static int Run(string arguments, out string log)
        {
            ProcessStartInfo info = new ProcessStartInfo("ffmpeg", "-hide_banner -nostdin " + arguments);
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            info.RedirectStandardOutput = true;
            info.CreateNoWindow = true;
            using (Process process = Process.Start(info))
            {
                process.StandardOutput.ReadToEndAsync();
                log = process.StandardError.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
