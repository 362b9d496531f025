using System;
using LuceneWrap.Lib;
using LuceneWrap.Web.Common;

namespace LuceneWrap.Web
{
    public partial class Default : System.Web.UI.Page
    {
        public int Hits { set; get; }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The feed is downloaded and mapped on every load, postbacks included, and the result
            // is discarded.
            var feeds = FeedManager.GetFeeds();
        }

        protected void btnBuildIndex_Click(object sender, EventArgs e)
        {
        }
    }
}
