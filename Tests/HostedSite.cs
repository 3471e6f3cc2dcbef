using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace PELNODEX.Tests
{
    /// <summary>
    /// Web/ hosted by ASP.NET in an application domain of its own: a copy of the site folder whose
    /// bin/ holds the assemblies of this test run.
    /// </summary>
    public static class HostedSite
    {
        private static readonly object syncRoot = new object();
        private static SiteRunner runner;

        public static SiteRunner Runner
        {
            get
            {
                lock (syncRoot)
                {
                    if (runner == null)
                    {
                        string bin = AppDomain.CurrentDomain.BaseDirectory;
                        string web = Path.GetFullPath(Path.Combine(bin, "../../../../Web"));
                        string site = Path.Combine(Path.GetTempPath(), "pelnodex-test-site");
                        if (Directory.Exists(site))
                        {
                            Directory.Delete(site, true);
                        }
                        CopyFolder(web, site);
                        CopyFolder(bin, Path.Combine(site, "bin"));
                        runner = (SiteRunner)ApplicationHost.CreateApplicationHost(typeof(SiteRunner), "/", site);
                    }
                    return runner;
                }
            }
        }

        /// <summary>
        /// Runs the body inside a request of the hosted site and fails with what failed there.
        /// </summary>
        public static void Run(Action body)
        {
            string failure = Runner.Run(body);
            if (failure != null)
            {
                Xunit.Assert.Fail(failure);
            }
        }

        private static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            }
            foreach (string folder in Directory.GetDirectories(from))
            {
                string name = Path.GetFileName(folder);
                if (name != "bin" && name != "obj")
                {
                    CopyFolder(folder, Path.Combine(to, name));
                }
            }
        }
    }

    /// <summary>
    /// Runs in the site's application domain.
    /// </summary>
    public class SiteRunner : MarshalByRefObject
    {
        /// <summary>
        /// A GET of the site path (with no leading slash) and query through HttpRuntime; the
        /// response body.
        /// </summary>
        public string Get(string page, string query)
        {
            StringWriter output = new StringWriter();
            BrowserRequest request = new BrowserRequest(page, query, output);
            HttpRuntime.ProcessRequest(request);
            request.Done.WaitOne(TimeSpan.FromSeconds(60));
            return output.ToString();
        }

        /// <summary>
        /// Runs the body (a lambda that captures nothing, so that it crosses into this domain)
        /// inside a request on Default.aspx; a failure comes back as its text.
        /// </summary>
        public string Run(Action body)
        {
            Directory.CreateDirectory(TestMail.Folder);
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("Default.aspx", "", new StringWriter()));
            try
            {
                body();
                return null;
            }
            catch (Exception e)
            {
                return e.ToString();
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        private class BrowserRequest : SimpleWorkerRequest
        {
            public readonly ManualResetEvent Done = new ManualResetEvent(false);

            private readonly string rawUrl;

            public BrowserRequest(string page, string query, TextWriter output) : base(page, query, output)
            {
                rawUrl = "/" + page + (string.IsNullOrEmpty(query) ? "" : "?" + query);
            }

            /// <summary>
            /// The address as a browser sends it (Mono's SimpleWorkerRequest splits a path of
            /// several segments into a page and path info and joins them back with two slashes).
            /// </summary>
            public override string GetRawUrl()
            {
                return rawUrl;
            }

            public override string GetKnownRequestHeader(int index)
            {
                return index == HeaderUserAgent ? "Mozilla/5.0 (PELNODEX tests)" : base.GetKnownRequestHeader(index);
            }

            public override void EndOfRequest()
            {
                base.EndOfRequest();
                Done.Set();
            }
        }
    }
}
