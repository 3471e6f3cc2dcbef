/*
 * Helpers that build the rows and site files a service test needs, named after the caller's tag so
 * that runs do not collide. NewSeller and NewCategory return new ids, and UploadImage writes a
 * real PNG to the site's disk. Publish combines these through ServiceInfoBLL.AddService and then
 * reads the new row back by its title. The file helpers and Publish use HttpContext.Current, so
 * they only work inside HostedSite.Run.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using PELNODEX.BLL;
using PELNODEX.Model;
using Xunit;

namespace PELNODEX.Tests
{
    /// <summary>
    /// A published service and what it needs: a seller, a category, an uploaded image. Runs
    /// inside a request of the hosted site.
    /// </summary>
    public static class ServiceFixture
    {
        public static string NewSeller(string tag)
        {
            UserInfo user = new UserInfo();
            user.UserName = "seller" + tag;
            user.Email = "seller" + tag + "@example.com";
            user.Password = "secret";
            string userId;
            // "100" is the success code from FirstStepOfRegister; any other code fails here,
            // before userId is used. The seller is left in whatever state registration gives it.
            Assert.Equal("100", UserInfoBLL.Instance.FirstStepOfRegister(user, out userId));
            return userId;
        }

        public static string NewCategory(string tag)
        {
            ServiceCategory category = new ServiceCategory();
            category.CategoryName = "category" + tag;
            category.Sequence = 1;
            // Add returns an object, which is cast to the new category's string id.
            return (string)ServiceCategoryBLL.Instance.Add(category);
        }

        /// <summary>
        /// A 600x300 PNG under /UploadFile/Temp/, as an upload leaves it.
        /// </summary>
        public static string UploadImage(string name)
        {
            string path = "/UploadFile/Temp/" + name + ".png";
            // MapPath turns the site-relative path into a disk path. CreateDirectory makes the
            // Temp folder if it is missing and does nothing if it already exists.
            string file = HttpContext.Current.Server.MapPath(path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (Bitmap bitmap = new Bitmap(600, 300))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // The bitmap is filled with one solid colour so the saved file is a complete
                    // image. Its 600x300 size is what later resize checks start from, such as a
                    // thumbnail width of 75.
                    graphics.Clear(Color.SteelBlue);
                }
                bitmap.Save(file, ImageFormat.Png);
            }
            return path;
        }

        public static bool SiteFileExists(string path)
        {
            return File.Exists(HttpContext.Current.Server.MapPath(path));
        }

        /// <summary>
        /// A service in force without images, written through ServiceInfoBLL.Add.
        /// </summary>
        public static ServiceInfo AddService(string sellerId, string categoryId, string title, params string[] keywords)
        {
            ServiceInfo service = new ServiceInfo();
            // The caller sets ServiceID here before Add, so the returned object already carries
            // the id the tests look up.
            service.ServiceID = System.Guid.NewGuid().ToString();
            service.UserID = sellerId;
            service.CategoryID = categoryId;
            service.Title = title;
            service.Description = "about " + title;
            service.Instruction = "";
            service.Price = 10;
            // An empty image list means the service is stored with no attachments.
            ServiceInfoBLL.Instance.Add(service, keywords, new List<string>());
            return service;
        }

        /// <summary>
        /// Publishes "title{tag}" with the keywords and one image per name; the new ServiceID.
        /// </summary>
        public static string Publish(string tag, string sellerId, string categoryId, string[] keywords, params string[] images)
        {
            Hashtable errors = new Hashtable();
            List<string> uploads = new List<string>();
            foreach (string image in images)
            {
                uploads.Add(UploadImage(image));
            }
            // Fixed positional values that pass the checks; the price "99.5" later reads back as
            // 99.5m. Each failed check adds an integer key to errors, so an empty table means the
            // service was stored.
            ServiceInfoBLL.Instance.AddService(sellerId, "99.5", "title" + tag, categoryId, "description " + tag, "3",
                false, "0", "local", false, "0", false, "0", keywords, uploads, ref errors);
            Assert.Empty(errors.Keys);
            // AddService does not return the new id, so it is read back by title. This works
            // because the tag makes the title unique.
            return ServiceInfoBLL.Instance.GetDetailByTitle("title" + tag).ServiceID;
        }
    }
}
