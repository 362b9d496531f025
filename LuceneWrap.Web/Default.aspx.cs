/*
 * Page whose buttons rebuild a LuceneManager index from the current feed items or drop that index,
 * fetching the feed through FeedManager.
 */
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
            FeedManager.GetFeeds();
        }

        protected void btnBuildIndex_Click(object sender, EventArgs e)
        {
            var luceneManager = new LuceneManager<FeedResult>();
            foreach (var f in FeedManager.GetFeeds())
                luceneManager.AddItemToIndex(f);

            // The writer is finalized with commit only after every feed item has been added.
            luceneManager.FinalizeWriter(commit: true);
        }

        protected void btnDropIndex_Click(object sender, EventArgs e)
        {
            new LuceneManager<FeedResult>().DropIndex();
        }
    }
}
