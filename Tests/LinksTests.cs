/*
 * Exercises the carousel link business layer end to end against its live store: two links are
 * added, counted, listed, read, updated and removed. The row count must end where it started, so
 * the test needs the table to itself while it runs.
 */
using System;
using System.Linq;
using PELNODEX.BLL;
using PELNODEX.Model;
using Xunit;

namespace PELNODEX.Tests
{
    public class LinksTests
    {
        /// <summary>
        /// Builds an unsaved link whose name, image path and URL all carry the given name, so rows
        /// from one run can't be mixed up with rows left from another.
        /// </summary>
        private static Links NewLink(string name)
        {
            Links link = new Links();
            link.LinkName = name;
            link.ImgPath = "/upload/" + name + ".jpg";
            link.Url = "http://localhost/" + name;
            link.State = 1;
            link.CreateDate = DateTime.Now;
            link.UpdateDate = DateTime.Now;
            return link;
        }

        [Fact]
        public void CarouselLinksAreStoredListedUpdatedAndDeleted()
        {
            LinksBLL bll = LinksBLL.Instance;
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            int before = bll.GetMaxCounts();

            // Add returns the new key as an object. The second link is read back by its own
            // LinkID, which needs Add to fill that key on the passed entity.
            string firstId = (string)bll.Add(NewLink("first" + tag));
            Links second = NewLink("second" + tag);
            bll.Add(second);

            Assert.Equal(before + 2, bll.GetMaxCounts());
            Assert.Contains(bll.GetList(), l => l.LinkID == firstId && l.LinkName == "first" + tag);
            Links read = bll.GetDetail(second.LinkID);
            Assert.Equal("/upload/second" + tag + ".jpg", read.ImgPath);

            read.Url = "http://localhost/changed";
            Assert.Equal(1, bll.Update(read));
            Assert.Equal("http://localhost/changed", bll.GetDetail(second.LinkID).Url);

            Assert.Equal(1, bll.Delete(firstId));
            Assert.Equal(1, bll.Delete(read));
            Assert.Null(bll.GetDetail(firstId));
            Assert.Equal(before, bll.GetMaxCounts());
        }
    }
}
