/*
 * Wraps the render writer in a RewriterTextWriter so that action attributes are rewritten during
 * rendering.
 */
using System.Web.UI.Adapters;
using System.Web.UI;

namespace UrlRewriter
{
    public class RewriterControlAdapter : ControlAdapter
    {
        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(new RewriterTextWriter(writer));
        }
    }
}
