/*
 * Tests of publishing, reading and editing services through ServiceInfoBLL, and of the categories,
 * extras and keywords attached to a service. Tests that touch uploaded image files run inside
 * HostedSite.Run so that HttpContext.Current is set; the others call the BLL instances directly.
 * ServiceFixture supplies the sellers, categories, uploads and published services, all named from
 * a fresh tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web;
using PELNODEX.BLL;
using PELNODEX.Model;
using Xunit;
using static PELNODEX.Tests.ServiceFixture;

namespace PELNODEX.Tests
{
    public class ServiceTests
    {
        [Fact]
        public void PublishingChecksTheFieldsThenStoresTheServiceItsKeywordsAndItsProcessedImages()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                Hashtable errors = new Hashtable();
                // Every argument in this call is malformed, and the checks report exactly codes
                // 111 and 114 through 119. The codes are sorted before comparing because Hashtable
                // key order is not fixed.
                ServiceInfoBLL.Instance.AddService("nobody", "cheap", "", "", "毒品", "soon", false, "0", "", false, "0",
                    false, "0", new[] { "far too long keyword" }, new List<string>(), ref errors);
                Assert.Equal(new[] { 111, 114, 115, 116, 117, 118, 119 }, errors.Keys.Cast<int>().OrderBy(k => k));
                errors.Clear();
                // A title starting with this literal word, with otherwise plain values, yields
                // code 112 and nothing else.
                ServiceInfoBLL.Instance.AddService("nobody", "1", "赌博" + tag, "c", "", "1", false, "0", "", false, "0",
                    false, "0", new string[0], new List<string> { "/x.png" }, ref errors);
                Assert.Equal(new[] { 112 }, errors.Keys.Cast<int>());

                string sellerId = NewSeller(tag);
                string serviceId = Publish(tag, sellerId, NewCategory(tag), new[] { "Logo", "设计", "Logo" }, "img" + tag);
                errors.Clear();
                // Reusing the title just published, with a real seller, yields code 113 and
                // nothing else.
                ServiceInfoBLL.Instance.AddService(sellerId, "1", "title" + tag, "c", "", "1", false, "0", "", false, "0",
                    false, "0", new string[0], new List<string> { "/x.png" }, ref errors);
                Assert.Equal(new[] { 113 }, errors.Keys.Cast<int>());

                ServiceInfo service = ServiceInfoBLL.Instance.GetDetail(serviceId);
                Assert.Equal(99.5m, service.Price);
                Assert.Equal(1, service.StatusID);
                Assert.Equal(new[] { "logo", "设计" }, service.KeyWords.OrderBy(k => k).ToArray());
                // One upload yields one attachment. The Temp PNG imgX.png becomes
                // /UploadFile/imgX.jpg, with _preview and _thumb JPEG files beside it.
                ServiceAttachment image = Assert.Single(service.AttachList);
                Assert.Equal("/UploadFile/img" + tag + ".jpg", image.ImagePath);
                Assert.True(SiteFileExists("/UploadFile/img" + tag + "_preview.jpg"));
                // The using block releases the thumbnail file once it is read. The 600-pixel
                // source comes back 75 pixels wide.
                using (Image thumb = Image.FromFile(HttpContext.Current.Server.MapPath("/UploadFile/img" + tag + "_thumb.jpg")))
                {
                    Assert.Equal(75, thumb.Width);
                }
            });
        }

        [Fact]
        public void AServiceIsReadWithItsSellerCategoryImagesKeywordsAndExtras()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                // A short keyword made from the first six characters of the tag; this needs a tag
                // at least six characters long.
                string key = "k" + tag.Substring(0, 6);
                string serviceId = Publish(tag, NewSeller(tag), NewCategory(tag), new[] { key }, "a" + tag, "b" + tag, "c" + tag, "d" + tag, "e" + tag);
                ExtraService extra = new ExtraService();
                extra.ServiceID = serviceId;
                extra.Title = "faster";
                extra.Price = 10;
                Assert.True(ExtraServiceBLL.Instance.AddExtraService(extra));

                ServiceInfo service = ServiceInfoBLL.Instance.GetDetailByTitle("title" + tag);
                Assert.Equal(serviceId, service.ServiceID);
                Assert.Equal("seller" + tag, service.UserName);
                Assert.Equal("category" + tag, service.CategoryName);
                Assert.Equal(4, service.AttachList.Count);
                Assert.Equal(new[] { key }, service.KeyWords);
                Assert.Equal("faster", Assert.Single(service.ExtraList).Title);
                // The second argument to TitleExists is the service to ignore. The title counts as
                // taken when no id is given, is free when its own id is passed, and an unused
                // title is free.
                Assert.True(ServiceInfoBLL.Instance.TitleExists("title" + tag, ""));
                Assert.False(ServiceInfoBLL.Instance.TitleExists("title" + tag, serviceId));
                Assert.False(ServiceInfoBLL.Instance.TitleExists("other" + tag, ""));
                // Deleting the keyword row is enough for the service's KeyWords to come back
                // empty, even though its relation rows are never touched directly.
                KeywordBLL.Instance.Delete(KeywordBLL.Instance.GetDetailByContent(key).KeyID);
                Assert.Empty(ServiceInfoBLL.Instance.GetDetail(serviceId).KeyWords);
            });
        }

        [Fact]
        public void EditingReplacesImagesAndKeywordsAndChangesFieldsAndStatus()
        {
            HostedSite.Run(() =>
            {
                string tag = TestMail.NewTag();
                string serviceId = Publish(tag, NewSeller(tag), NewCategory(tag), new[] { "old", "kept" }, "first" + tag, "second" + tag);
                ServiceInfo service = ServiceInfoBLL.Instance.GetDetail(serviceId);
                // The new image list keeps the first image's stored .jpg path, adds a fresh Temp
                // upload, and leaves the second image out.
                List<string> images = new List<string> { "/UploadFile/first" + tag + ".jpg", UploadImage("third" + tag) };
                service.Description = "changed " + tag;
                ServiceInfoBLL.Instance.Update(service, new[] { "kept", "new" + tag.Substring(0, 6) }, images);

                service = ServiceInfoBLL.Instance.GetDetail(serviceId);
                Assert.Equal("changed " + tag, service.Description);
                Assert.Equal(new[] { "/UploadFile/first" + tag + ".jpg", "/UploadFile/third" + tag + ".jpg" },
                    service.AttachList.Select(a => a.ImagePath).OrderBy(p => p).ToArray());
                // The image left out of the list loses both its .jpg and its _thumb file. The new
                // upload is processed just as at publish time.
                Assert.False(SiteFileExists("/UploadFile/second" + tag + ".jpg"));
                Assert.False(SiteFileExists("/UploadFile/second" + tag + "_thumb.jpg"));
                Assert.True(SiteFileExists("/UploadFile/third" + tag + "_thumb.jpg"));
                Assert.Equal(new[] { "kept", "new" + tag.Substring(0, 6) }, service.KeyWords.OrderBy(k => k).ToArray());
                // GetTagList returns the same keywords joined with commas.
                Assert.Equal(new[] { "kept", "new" + tag.Substring(0, 6) }, ServiceInfoBLL.Instance.GetTagList(serviceId).Split(',').OrderBy(k => k));
                // A 300-character keyword makes Update throw. The checks that follow show the two
                // attachments and the third image's file are still in place afterward.
                Assert.ThrowsAny<Exception>(() => ServiceInfoBLL.Instance.Update(ServiceInfoBLL.Instance.GetDetail(serviceId),
                    new[] { new string('k', 300) }, new List<string> { "/UploadFile/first" + tag + ".jpg" }));
                Assert.Equal(2, ServiceInfoBLL.Instance.GetDetail(serviceId).AttachList.Count);
                Assert.True(SiteFileExists("/UploadFile/third" + tag + ".jpg"));

                service.Price = 5;
                // UpdateServiceInfo saves fields without touching keywords or images, and
                // ChangeStatus sets StatusID directly; both show up on the next read.
                ServiceInfoBLL.Instance.UpdateServiceInfo(service);
                ServiceInfoBLL.Instance.ChangeStatus(serviceId, 3);
                service = ServiceInfoBLL.Instance.GetDetail(serviceId);
                Assert.Equal(5m, service.Price);
                Assert.Equal(3, service.StatusID);
            });
        }

        [Fact]
        public void CategoriesAreAddedOnceAndFoundByIdOrName()
        {
            string tag = TestMail.NewTag();
            ServiceCategory category = new ServiceCategory();
            category.CategoryName = "cat" + tag;
            category.Color = "#fff";
            string id = (string)ServiceCategoryBLL.Instance.Add(category);
            ServiceCategory again = new ServiceCategory();
            again.CategoryName = "cat" + tag;
            // Adding a second category with the same name returns the existing id instead of
            // creating another row.
            Assert.Equal(id, ServiceCategoryBLL.Instance.Add(again));
            // GetCategoryByIDOrCode matches a category by either its name or its id, and returns
            // null when neither matches.
            Assert.Equal(id, ServiceCategoryBLL.Instance.GetCategoryByIDOrCode("cat" + tag).CategoryID);
            Assert.Equal("cat" + tag, ServiceCategoryBLL.Instance.GetCategoryByIDOrCode(id).CategoryName);
            Assert.Null(ServiceCategoryBLL.Instance.GetCategoryByIDOrCode("none" + tag));
            Assert.Contains(ServiceCategoryBLL.Instance.GetActiveList(), c => c.CategoryID == id);
            // GetJsonList output is checked by substring for the serialized CategoryName property.
            Assert.Contains("\"CategoryName\":\"cat" + tag + "\"", ServiceCategoryBLL.Instance.GetJsonList());

            category = ServiceCategoryBLL.Instance.GetDetail(id);
            // Setting State to 0 removes the category from GetActiveList; GetDetail still finds it
            // until it is deleted.
            category.State = 0;
            Assert.Equal(1, ServiceCategoryBLL.Instance.Update(category));
            Assert.DoesNotContain(ServiceCategoryBLL.Instance.GetActiveList(), c => c.CategoryID == id);
            Assert.Equal(1, ServiceCategoryBLL.Instance.Delete(id));
            Assert.Null(ServiceCategoryBLL.Instance.GetDetail(id));
        }

        [Fact]
        public void AnExtraIsAddedOncePerServiceAndTitle()
        {
            // The ServiceID is just a tagged string with no service row behind it, and
            // AddExtraService accepts it.
            string service = "service" + TestMail.NewTag();
            ExtraService extra = new ExtraService();
            extra.ServiceID = service;
            extra.Title = "express";
            extra.Price = 20;
            Assert.True(ExtraServiceBLL.Instance.AddExtraService(extra));
            ExtraService twin = new ExtraService();
            twin.ServiceID = service;
            twin.Title = "express";
            // An extra with the same ServiceID and Title is refused with false, even though its
            // price differs.
            Assert.False(ExtraServiceBLL.Instance.AddExtraService(twin));
            // extra.ExtraID was filled in by AddExtraService on the object passed in.
            Assert.Equal(extra.ExtraID, Assert.Single(ExtraServiceBLL.Instance.GetDetailByServiceID(service)).ExtraID);

            // With State 0 the extra disappears from GetDetailByServiceID, but GetDetail by id
            // still returns it with its price.
            extra.State = 0;
            Assert.Equal(1, ExtraServiceBLL.Instance.Update(extra));
            Assert.Empty(ExtraServiceBLL.Instance.GetDetailByServiceID(service));
            Assert.Equal(20m, ExtraServiceBLL.Instance.GetDetail(extra.ExtraID).Price);
            Assert.Equal(1, ExtraServiceBLL.Instance.Delete(extra));
            Assert.Null(ExtraServiceBLL.Instance.GetDetail(extra.ExtraID));
        }

        [Fact]
        public void KeywordsAreSharedAndRelateServices()
        {
            string tag = TestMail.NewTag();
            Keyword word = new Keyword();
            word.Content = "word" + tag;
            // AddKey returns the id of an existing keyword with the same content instead of adding
            // a second one.
            string keyId = KeywordBLL.Instance.AddKey(word);
            Keyword same = new Keyword();
            same.Content = "word" + tag;
            Assert.Equal(keyId, KeywordBLL.Instance.AddKey(same));
            Assert.Equal(keyId, KeywordBLL.Instance.GetDetailByContent("word" + tag).KeyID);
            Assert.Equal("word" + tag, KeywordBLL.Instance.GetDetail(keyId).Content);

            string[] services = { "first" + tag, "second" + tag };
            // Both services are stored with the same keyword, so they share one keyword row and
            // each gets its own relation row to it.
            foreach (string serviceId in services)
            {
                ServiceInfo service = new ServiceInfo();
                service.ServiceID = serviceId;
                service.Title = serviceId;
                service.Description = "";
                service.Instruction = "";
                ServiceInfoBLL.Instance.Add(service, new[] { "word" + tag }, new List<string>());
            }
            Assert.Equal(keyId, Assert.Single(KeywordBLL.Instance.GetKeyListByServiceId("first" + tag)).KeyID);
            ServiceKeyRela rela = Assert.Single(ServiceKeyRelaBLL.Instance.GetKeysByServiceID(null, "first" + tag));
            Assert.Equal("word" + tag, rela.Keyword);
            // This returns the ids of other services sharing the keywords, each in single quotes,
            // and leaves out the service passed in; 5 is passed as the last argument. An empty
            // keyword list returns null.
            Assert.Equal("'second" + tag + "'", ServiceKeyRelaBLL.Instance.GetListByKeyList(new[] { "word" + tag }, "first" + tag, 5));
            Assert.Null(ServiceKeyRelaBLL.Instance.GetListByKeyList(new string[0], "first" + tag, 5));

            // DisableList reads the relations to disable from the "list" entry of the table.
            Hashtable disable = new Hashtable();
            disable.Add("list", new List<ServiceKeyRela> { rela });
            ServiceKeyRelaBLL.Instance.DisableList(disable);
            Assert.Empty(ServiceKeyRelaBLL.Instance.GetKeysByServiceID(null, "first" + tag));
            // Once first's relation is disabled, second's lookup finds no other service and
            // returns an empty string rather than null.
            Assert.Equal("", ServiceKeyRelaBLL.Instance.GetListByKeyList(new[] { keyId }, "second" + tag, 5));
        }
    }
}
