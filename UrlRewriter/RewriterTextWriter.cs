/*
 * Replaces the first action attribute rendered in a request with the raw URL the client sent, so
 * forms post back to the friendly address instead of the rewritten page path.
 */
using System.IO;
using System.Web.UI;
using System.Web;


namespace UrlRewriter
{
    public class RewriterTextWriter : HtmlTextWriter
    {
        public RewriterTextWriter(TextWriter writer)
            : base(writer)
        {
            this.InnerWriter = writer;
        }

        public RewriterTextWriter(HtmlTextWriter writer)
            : base(writer)
        {
            this.InnerWriter = writer.InnerWriter;
        }

        public override void WriteAttribute(string name, string value, bool fEncode)
        {
            if (name == "action")
            {
                HttpContext context = HttpContext.Current;

                // The Items flag limits the replacement to the first action attribute in each
                // request. Later attributes keep their own value.
                if (context.Items["ActionAlreadyWritten"] == null)
                {
                    value = context.Request.RawUrl;
                    context.Items["ActionAlreadyWritten"] = value;
                }
            }
            base.WriteAttribute(name, value, fEncode);
        }

    }
}
