/*
 * Rewrites each request path after authorization. It tests the Config rules in list order,
 * rewrites with the first match's target and then appends the original query string.
 */
using System;
using System.Web;
using System.Text.RegularExpressions;
using System.Web.Configuration;

namespace UrlRewriter
{
    public class UrlRewriterModule : IHttpModule
    {
        public void Init(HttpApplication app)
        {
            app.PostAuthorizeRequest += new EventHandler(UrlRewrite);
        }

        private void UrlRewrite(object sender, EventArgs e)
        {
            HttpApplication app = (HttpApplication)sender;
            // Path excludes the query string, so the patterns see only the path.
            string requestUrl = app.Request.Path;

            var configs = Config.Instance.Elements;
            foreach (var config in configs)
            {
                // A new Regex is built for every rule on every request. Matching ignores case, so
                // /PROFILE/EDIT matches ^/profile/edit$.
                Regex reg = new Regex(config.FromUrl, RegexOptions.IgnoreCase);

                if (reg.IsMatch(requestUrl))
                {
                    string targetUrl = reg.Replace(requestUrl, config.ToUrl);
                    ReWritePath(app.Context, targetUrl);
                    break;
                }
            }
        }

        private void ReWritePath(HttpContext context, string toUrl)
        {
            string finalUrl = toUrl;

            // For example, /service/abc?page=2 first becomes
            // /Pages/ServiceDetail.aspx?serviceTitle=abc. The target already contains '?', so the
            // result is ...serviceTitle=abc&page=2.
            if (context.Request.QueryString.Count > 0)
            {
                if (finalUrl.IndexOf('?') == -1)
                {
                    finalUrl += "?" + context.Request.QueryString.ToString();
                }
                else
                {
                    finalUrl += "&" + context.Request.QueryString.ToString();
                }
            }

            context.RewritePath(finalUrl);
        }

        public void Dispose()
        {
        }
    }
}
