/*
 * Calls the Default page's private button handlers through reflection, then checks the on-disk
 * index with LuceneSearcher. The results therefore depend on whatever the page writes to that
 * index.
 */
using LuceneWrap.Lib;
using LuceneWrap.Web;
using LuceneWrap.Web.Common;
using NUnit.Framework;
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace LuceneWrap.Test
{
    [TestFixture]
    public class DefaultFixture
    {
        private LuceneSearcher _luceneSearcher = new LuceneSearcher();

        [Test]
        public void BuildIndex_Test()
        {
            Click("btnDropIndex_Click");
            Click("btnBuildIndex_Click");
            Assert.That(_luceneSearcher.Search<FeedResult>("Summary", "presentation"), Has.Count.EqualTo(1));
            Assert.That(_luceneSearcher.Search<FeedResult>("Summary", "mapping"), Has.Count.EqualTo(1));
        }

        [Test]
        public void DropIndex_Test()
        {
            Click("btnBuildIndex_Click");
            Click("btnDropIndex_Click");
            // The classic parser reads *:* as match-all, so an empty result means no documents
            // remain.
            Assert.That(_luceneSearcher.Search<FeedResult>("Title", "*:*"), Is.Empty);
        }

        // Page's constructor is skipped: under Mono it swaps in ASP.NET's settings, without FeedUrl.
        private static void Click(string handler)
        {
            // The object is created without running any constructor, so its fields keep their
            // defaults, and it is also passed as the sender argument.
            var page = FormatterServices.GetUninitializedObject(typeof(Default));
            typeof(Default).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(page, new object[] { page, EventArgs.Empty });
        }
    }
}
