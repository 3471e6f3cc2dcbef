<%@ Application Language="C#" %>
<%@ Import Namespace="System.Web.Configuration" %>
<script runat="server">
    // Mono reads the control adapters of App_Browsers/*.browser into the capabilities that
    // HttpCapabilitiesBase.GetConfigCapabilities gives, but its default provider copies only the
    // capability values from them and drops the adapters. This provider hands them on whole, so
    // that HtmlForm renders through UrlRewriter.RewriterControlAdapter.
    class AppBrowsersCapabilitiesProvider : HttpCapabilitiesProvider
    {
        public override HttpBrowserCapabilities GetBrowserCapabilities(HttpRequest request)
        {
            return (HttpBrowserCapabilities)HttpCapabilitiesBase.GetConfigCapabilities(null, request);
        }
    }

    void Application_Start(object sender, EventArgs e)
    {
        HttpCapabilitiesBase.BrowserCapabilitiesProvider = new AppBrowsersCapabilitiesProvider();
    }
</script>
