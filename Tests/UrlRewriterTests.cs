/*
 * Requests pages through HostedSite.Runner and checks two things. A path-style address such as
 * orderby/price/key/abc runs the index page, with each pair of segments read as a query value. The
 * rendered form posts back to the address as it was requested, query included, while a plain page
 * keeps its own address.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace PELNODEX.Tests
{
    public class UrlRewriterTests
    {
        /// <summary>
        /// Returns the action attribute of the first form tag that has one, or an empty string when
        /// nothing matches.
        /// </summary>
        private static string FormAction(string html)
        {
            return Regex.Match(html, "<form[^>]* action=\"([^\"]*)\"").Groups[1].Value;
        }

        [Fact]
        public void FriendlyUrlRunsTheIndexPageAndItsFormPostsBackToTheFriendlyAddress()
        {
            string html = HostedSite.Runner.Get("orderby/price/key/abc", "x=1");
            Assert.Contains("orderby=<span id=\"orderby\">price</span>", html);
            Assert.Contains("key=<span id=\"key\">abc</span>", html);
            // The action keeps both the friendly path and the query "x=1", with a leading slash
            // added.
            Assert.Equal("/orderby/price/key/abc?x=1", FormAction(html));

            html = HostedSite.Runner.Get("Default.aspx", "");
            Assert.Contains("<ul id=\"links\">", html);
            Assert.Equal("/Default.aspx", FormAction(html));
        }
    }
}
