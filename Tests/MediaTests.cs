/*
 * Drives the media handling of services and shared works through a hosted site. Inputs are
 * generated with the ffmpeg command-line tool and passed to the business layer, and the stored
 * results are checked with ffprobe and System.Drawing. Every helper resolves site paths with
 * HttpContext.Current.Server.MapPath, so each must run inside HostedSite.Run. Both tools must be
 * on the path and exit with 0, or the test fails inside the helper.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web;
using PELNODEX.BLL;
using PELNODEX.Common.Enum;
using PELNODEX.Model;
using Xunit;
using static PELNODEX.Tests.ServiceFixture;

namespace PELNODEX.Tests
{
    public class MediaTests
    {
        /// <summary>
        /// Runs a program with redirected output and returns its trimmed standard output, failing
        /// the test on any non-zero exit code.
        /// </summary>
        private static string Ffmpeg(string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            using (Process process = Process.Start(info))
            {
                // Standard error is drained in the background so a chatty process can't fill that
                // pipe and stall while standard output is read to the end.
                process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        /// <summary>
        /// A 640x480 test picture video of the given seconds under /UploadFile/Temp/.
        /// </summary>
        private static string UploadVideo(string name, int seconds)
        {
            string path = "/UploadFile/Temp/" + name + ".mp4";
            string file = HttpContext.Current.Server.MapPath(path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // Generates a synthetic test pattern at 10 frames per second; -y overwrites a file of
            // the same name left by an earlier run.
            Ffmpeg("ffmpeg", "-v error -f lavfi -i testsrc=duration=" + seconds + ":size=640x480:rate=10 -y \"" + file + "\"");
            return path;
        }

        /// <summary>
        /// codec,width,height of the file's video stream.
        /// </summary>
        private static string VideoStream(string path)
        {
            // Prints one CSV line with no header, for example flv1,426,320 for a converted upload.
            return Ffmpeg("ffprobe", "-v error -select_streams v:0 -show_entries stream=codec_name,width,height -of csv=p=0 \""
                + HttpContext.Current.Server.MapPath(path) + "\"");
        }

        private static Size JpegSize(string path)
        {
            using (Image image = Image.FromFile(HttpContext.Current.Server.MapPath(path)))
            {
                // Fails unless the stored file really is a JPEG, not only a file with a .jpg name.
                Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
                return image.Size;
            }
        }

        [Fact]
        public void AServiceVideoIsConvertedWithItsCoverAndRemovedAgain()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string serviceId = AddService(NewSeller(tag), NewCategory(tag), "video" + tag).ServiceID;
                // AddVideo takes a site path under /UploadFile/Temp. The checks below show it
                // stores an FLV conversion scaled from 640x480 to 426x320, a 214x160 JPEG cover
                // beside it, and the length as hh:mm:ss. It also sets HasVideo on the service.
                ServiceAttachmentBLL.Instance.AddVideo(serviceId, UploadVideo("video" + tag, 3));

                ServiceAttachment video = ServiceAttachmentBLL.Instance.GetVideo(serviceId);
                Assert.EndsWith(".flv", video.VideoPath);
                Assert.Equal("flv1,426,320", VideoStream(video.VideoPath));
                Assert.Equal(Path.ChangeExtension(video.VideoPath, ".jpg"), video.ImagePath);
                Assert.Equal(new Size(214, 160), JpegSize(video.ImagePath));
                Assert.Equal("00:00:03", video.VideoLength);
                Assert.True(ServiceInfoBLL.Instance.GetDetail(serviceId).HasVideo);

                // A second upload replaces the video in the same attachment row rather than adding
                // a new one: the id stays, while the path and length change.
                ServiceAttachmentBLL.Instance.AddVideo(serviceId, UploadVideo("again" + tag, 4));
                ServiceAttachment replaced = ServiceAttachmentBLL.Instance.GetVideo(serviceId);
                Assert.Equal(video.AttachmentID, replaced.AttachmentID);
                Assert.NotEqual(video.VideoPath, replaced.VideoPath);
                Assert.Equal("00:00:04", replaced.VideoLength);

                Assert.Equal(1, ServiceAttachmentBLL.Instance.Delete(replaced));
                Assert.False(ServiceInfoBLL.Instance.GetDetail(serviceId).HasVideo);
                Assert.Null(ServiceAttachmentBLL.Instance.GetVideo(serviceId));
            });
        }

        [Fact]
        public void AServiceListsItsImagesAndRemovesThemWithTheirFiles()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                // The three trailing names give three image attachments, as the count check below
                // requires.
                string serviceId = Publish(tag, NewSeller(tag), NewCategory(tag), new string[0], "one" + tag, "two" + tag, "three" + tag);
                ServiceAttachmentBLL bll = ServiceAttachmentBLL.Instance;
                IList<ServiceAttachment> images = bll.GetListByServiceID(null, serviceId);
                Assert.Equal(3, images.Count);
                // GetImgPathList joins the image paths with commas in the order GetListByServiceID
                // returns them. GetLastImage gives the thumbnail of the first of them. A first
                // argument of 1 limits the list to one row.
                Assert.Equal(string.Join(",", images.Select(i => i.ImagePath)), bll.GetImgPathList(serviceId));
                Assert.Equal(bll.GetImageThumb(images[0].ImagePath), bll.GetLastImage(serviceId));
                Assert.Single(bll.GetListByServiceID(1, serviceId));

                // RemoveAttachment deletes the original, thumbnail and preview files along with
                // the row, and leaves the other images' files in place.
                bll.RemoveAttachment(new List<ServiceAttachment> { images[0] });
                Assert.False(SiteFileExists(images[0].ImagePath));
                Assert.False(SiteFileExists(bll.GetImageThumb(images[0].ImagePath)));
                Assert.False(SiteFileExists(bll.GetImagePreview(images[0].ImagePath)));
                Assert.True(SiteFileExists(images[1].ImagePath));
                Assert.Null(bll.GetDetail(images[0].AttachmentID));

                // DeleteList reads its attachments from the "list" key of the hashtable. Once none
                // are left, GetLastImage returns an empty string.
                Hashtable list = new Hashtable();
                list.Add("list", new List<ServiceAttachment> { images[1], images[2] });
                bll.DeleteList(list);
                Assert.Empty(bll.GetListByServiceID(null, serviceId));
                Assert.Equal("", bll.GetLastImage(serviceId));
            });
        }

        [Fact]
        public void SharedWorksGetTheirCoversAndAreListedWithUserAndService()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string userId = NewSeller(tag);
                string serviceId = AddService(userId, NewCategory(tag), "shared" + tag).ServiceID;
                string upload = "/UploadFile/Temp/share" + tag + ".jpg";
                Directory.CreateDirectory(HttpContext.Current.Server.MapPath("/UploadFile/Temp"));
                // A default 400x400 bitmap saved as JPEG serves as the uploaded image share.
                using (Bitmap bitmap = new Bitmap(400, 400))
                {
                    bitmap.Save(HttpContext.Current.Server.MapPath(upload), ImageFormat.Jpeg);
                }
                WorksShareBLL shares = WorksShareBLL.Instance;
                shares.AddWorkShare(userId, serviceId, "image " + tag, AttachFormat.图片, upload);
                shares.AddWorkShare(userId, serviceId, "video " + tag, AttachFormat.视频, UploadVideo("share" + tag, 3));

                int count = 0;
                IList<WorksShare> page = shares.GetPagedShare(10, 1, ref count);
                // Shares from other runs can share the page, so the count is only a lower bound
                // and the two shares are picked out by their tagged descriptions.
                Assert.True(count >= 2);
                WorksShare image = page.Single(s => s.Description == "image " + tag);
                WorksShare video = page.Single(s => s.Description == "video " + tag);
                Assert.Equal("seller" + tag, image.User.UserName);
                Assert.Equal("shared" + tag, video.ServiceInfo.Title);
                Assert.Equal((int)AttachFormat.图片, image.AttachFormat);

                // The stored image is 166 pixels wide, its cover is a 166x166 JPEG and its preview
                // keeps 400x400. The shared video is converted to FLV at its upload size, with a
                // cover of that size.
                Assert.Equal(166, JpegSize(image.AttachPath).Width);
                Assert.Equal(new Size(166, 166), JpegSize(shares.GetImageCover(image.AttachPath)));
                Assert.Equal(new Size(400, 400), JpegSize(shares.GetImagePreview(image.AttachPath)));
                Assert.Equal("flv1,640,480", VideoStream(video.AttachPath));
                Assert.Equal(new Size(640, 480), JpegSize(shares.GetVideoCover(video.AttachPath)));
            });
        }
    }
}
