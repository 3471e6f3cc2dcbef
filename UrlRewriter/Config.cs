/*
 * Holds the ordered list of regex rewrite rules in one shared instance whose private constructor
 * fills it. The module reads Elements and applies only the first pattern that matches, so the
 * order of the rules decides which one wins.
 */
using System;
using System.Collections.Generic;

namespace UrlRewriter
{
    public class Config
    {
        static Config _instance = new Config();
                
        public IList<UrlConfig> Elements
        {
            get { return _elements; }
            set { _elements = value; }
        }

        public static Config Instance
        {
            get
            {
                return _instance; 
            }
        }
        
        IList<UrlConfig> _elements = new List<UrlConfig>();

        private Config()
        {
            GetConfigElements();
        }

        public void AddConfig(string fromUrl, string toUrl)
        {
            _elements.Add(new UrlConfig(fromUrl, toUrl));
        }

        public void GetConfigElements()
        {
            // Order matters: this rule must come before the single-segment rule below, which would
            // otherwise also match /Default.aspx.
            AddConfig(@"^/Default.aspx$", @"/Pages/Index.aspx");
            AddConfig(@"^/([^\/]+)$", @"/Pages/UserHome.aspx?username=$1");
            // Every group is optional, so "/" and the empty path also match. For example,
            // /orderby/price/key/abc becomes /Pages/Index.aspx?category=&orderby=price&key=abc,
            // because unmatched groups give empty values.
            AddConfig(@"^(/orderby/(?<orderby>[^\/]*))?(/category/(?<category>[^\/]*))?(/key/(?<key>[^\/]*))?$", @"/Pages/Index.aspx?category=${category}&orderby=${orderby}&key=${key}");
            AddConfig(@"^/profile/edit$", @"/Pages/UserBasicInfo.aspx");
            AddConfig(@"^/conversations/(all|fromme|tome)$", @"/Pages/MessageBox.aspx?type=$1");
            AddConfig(@"^/services/favorite$", @"/Pages/UserFavorite.aspx");
            AddConfig(@"^/services/manage(?:/([^\/]+))?$", @"/Pages/ServiceManage.aspx?status=$1");
            AddConfig(@"^/orders/seller$", @"/Pages/OrderList.aspx");
            AddConfig(@"^/orders/buyer$", @"/Pages/ShoppingList.aspx");
            AddConfig(@"^/service/(.+)$", @"/Pages/ServiceDetail.aspx?serviceTitle=$1");
            
        }
    }
}
