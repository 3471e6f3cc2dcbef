namespace UrlRewriter
{
    public class UrlConfig
    {
        private string m_FromUrl;
        private string m_ToUrl;

        public UrlConfig(string fromUrl, string toUrl)
        {
            this.FromUrl = fromUrl;
            this.ToUrl = toUrl;
        }

        public string FromUrl
        {
            get { return m_FromUrl; }
            set { m_FromUrl = value; }
        }

        public string ToUrl
        {
            get { return m_ToUrl; }
            set { m_ToUrl = value; }
        }
    } 

}
