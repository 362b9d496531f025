/*
 * Tests LuceneManager and LuceneSearcher against one shared index, in the fixed sequence set by
 * the Order attributes. The index is dropped once before any test runs. Later tests rely on what
 * earlier ones wrote, so a test run on its own can fail. Writes go through the manager and become
 * visible to the searcher only after FinalizeWriter commits them.
 */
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
        /// <summary>
        /// Both fields live for the whole fixture, so every test shares one writer and one
        /// searcher.
        /// </summary>
        private LuceneManager<FeedResult> _luceneManager = new LuceneManager<FeedResult>();
        private LuceneSearcher _luceneSearcher = new LuceneSearcher();

        [OneTimeSetUp]
        public void DropIndex()
        {
            _luceneManager.DropIndex();
        }

        [SetUp]
        public void InitTest() {}

        [Test]
        [Order(1)]
        public void WriteIndex_Test()
        {
            var feed = FeedManager.GetFeeds();

            foreach(var f in feed)
                _luceneManager.AddItemToIndex(f);

            _luceneManager.FinalizeWriter(commit: true);
            // The match-all query must return one hit per feed item, which proves the commit made
            // every add visible to the searcher.
            Assert.That(_luceneSearcher.Search<FeedResult>("Title", "*:*"), Has.Count.EqualTo(feed.Count));
        }

        [Test]
        [Order(2)]
        public void SearchInIndex_Test()
        {
            var result = _luceneSearcher.Search<FeedResult>("Summary", "presentation");

            foreach(var r in result)
            {
                Console.WriteLine(r.Id);
                Console.WriteLine(r.Title);
                Console.WriteLine(r.Summary);
                Console.WriteLine(Environment.NewLine);
            }
            // Single throws unless exactly one committed summary matches, so the feed must hold
            // one such item.
            Assert.That(result.Single().Summary, Does.Contain("presentation"));
        }

        [Test]
        [Order(3)]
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

            // The manager gets both the stored record and its replacement, and the commit makes
            // the change visible to the next test.
            _luceneManager.ModifyItemFromIndex(firstRecord, modRecord);
            _luceneManager.FinalizeWriter(commit: true);
        }

        [Test]
        [Order(4)]
        public void SearchModifiedEntry_Test()
        {
            var result = _luceneSearcher.Search<FeedResult>("Summary", "CIAO CIAO");

            foreach (var r in result)
            {
                Console.WriteLine(r.Id);
                Console.WriteLine(r.Title);
                Console.WriteLine(r.Summary);
                Console.WriteLine(Environment.NewLine);
            }
            var firstRecord = FeedManager.GetFeeds().First();
            // Single also proves the modify replaced the entry rather than adding a second copy.
            var entry       = result.Single();
            Assert.That(new[] { entry.Id, entry.Title, entry.Summary },
                Is.EqualTo(new[] { firstRecord.Id, firstRecord.Title, "CIAO CIAO" }));
        }

        [Test, Order(5)]
        public void IndexRules_Test()
        {
            var firstRecord = FeedManager.GetFeeds().First();

            // Id is one exact term, which the analysed query does not match.
            Assert.That(_luceneSearcher.Search<FeedResult>("Id", firstRecord.Id), Is.Empty);
            // The modified entry's old Summary went with it.
            Assert.That(_luceneSearcher.Search<FeedResult>("Summary", "presentation"), Is.Empty);

            // The update kept the number of entries, and an add that is not committed is dropped.
            _luceneManager.AddItemToIndex(firstRecord);
            // Committing false discards the add, so the count below stays at the committed total.
            _luceneManager.FinalizeWriter(commit: false);
            // The literal 3 must equal the feed size that the first test counted.
            Assert.That(_luceneSearcher.Search<FeedResult>("Title", "*:*"), Has.Count.EqualTo(3));
        }
    }
}
