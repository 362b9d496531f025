/*
 * Downloads a syndication feed from a configured address and flattens each item into a FeedResult,
 * keeping feed order; GetFeeds chains the download and the mapping.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.ServiceModel.Syndication;
using System.Web;
using System.Xml;

namespace LuceneWrap.Web.Common
{
    public class FeedManager
    {
        public static List<FeedResult> GetFeeds()
        {
            var feeds = RetrieveFeeds();
            return MapFeeds(feeds);
        }

        /// <summary>
        /// Reads the address from the FeedUrl app setting and falls back to a built-in address when
        /// that key is absent.
        /// </summary>
        private static SyndicationFeed RetrieveFeeds()
        {
            // Each call downloads the whole feed over the network, with no caching.
            using (XmlReader reader = XmlReader.Create(ConfigurationManager.AppSettings["FeedUrl"] ?? "http://feeds.example/blog/atom.aspx"))
            {
                return SyndicationFeed.Load(reader);
            }
        }

        private static List<FeedResult> MapFeeds(SyndicationFeed feed)
        {
            List<FeedResult> feeds = new List<FeedResult>(feed.Items.Count());
            foreach (SyndicationItem item in feed.Items)
            {
                var feedResult = new FeedResult();
                feedResult.Id = item.Id;
                feedResult.Title = item.Title.Text;
                // Text content is used first; any other content type falls back to the summary,
                // and Summary ends up null if that is missing too.
                feedResult.Summary = (item.Content as TextSyndicationContent ?? item.Summary)?.Text;
                feeds.Add(feedResult);
            }

            return feeds;
            
        }
    }
}
