using LuceneWrap.Lib;
using LuceneWrap.Web.Common;
using NUnit.Framework;
using System;
using System.Linq;

namespace LuceneWrap.Test
{
    [TestFixture]
    public class LuceneManagerFixture
    {
        private LuceneManager<FeedResult> _luceneManager = new LuceneManager<FeedResult>();
        private LuceneSearcher _luceneSearcher = new LuceneSearcher();

        [SetUp]
        public void InitTest() {}

        [Test]
        public void WriteIndex_Test()
        {
            var feed = FeedManager.GetFeeds();

            foreach(var f in feed)
                _luceneManager.AddItemToIndex(f);

            // Commit makes the added items visible to a later search; without it
            // SearchInIndex_Test would find nothing written by this run.
            _luceneManager.FinalizeWriter(commit: true);
        }

        [Test]
        public void SearchInIndex_Test()
        {
            // Nothing is asserted; results are only printed, so an empty result still passes.
            var result = _luceneSearcher.Search<FeedResult>("Summary", "presentation");

            foreach(var r in result)
            {
                Console.WriteLine(r.Id);
                Console.WriteLine(r.Title);
                Console.WriteLine(r.Summary);
                Console.WriteLine(Environment.NewLine);
            }
        }

        [Test]
        public void UpdateIndex_Test()
        {
            var feed        = FeedManager.GetFeeds();
            var firstRecord = feed.First();
            var modRecord   = new FeedResult
            {
                Id      = firstRecord.Id,
                Summary = "CIAO CIAO",
                Title   = firstRecord.Title
            };

            // The old record is passed so its index entry can be matched and replaced; only
            // Summary differs, so Id and Title stay searchable as before.
            _luceneManager.ModifyItemFromIndex(firstRecord, modRecord);
            _luceneManager.FinalizeWriter(commit: true);
        }

        [Test]
        public void SearchModifiedEntry_Test()
        {
            // Finds results only after UpdateIndex_Test has committed, since nothing here writes
            // the modified entry.
            var result = _luceneSearcher.Search<FeedResult>("Summary", "CIAO CIAO");

            foreach (var r in result)
            {
                Console.WriteLine(r.Id);
                Console.WriteLine(r.Title);
                Console.WriteLine(r.Summary);
                Console.WriteLine(Environment.NewLine);
            }
        }
    }
}
