/*
 * Runs a Lucene query over the on-disk index and turns each hit back into a new T by copying field
 * values into its tagged properties. LuceneManager uses the same version, analyzer and index path
 * when writing, so query text is analyzed the same way indexed text was.
 */
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace LuceneWrap.Lib
{
    public class LuceneSearcher
    {
        internal const LuceneVersion Version = LuceneVersion.LUCENE_48;

        internal static readonly StandardAnalyzer Analyzer = new StandardAnalyzer(Version);

        internal static readonly string IndexPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LuceneIndex");

        public List<T> Search<T>(string field, string text) where T : new()
        {
            using (var reader = DirectoryReader.Open(FSDirectory.Open(IndexPath)))
            {
                var searcher = new IndexSearcher(reader);
                var query = new QueryParser(Version, field, Analyzer).Parse(text);
                // Passing int.MaxValue asks for every matching document rather than a top page.
                return searcher.Search(query, int.MaxValue).ScoreDocs
                    .Select(hit => ToItem<T>(searcher.Doc(hit.Doc)))
                    .ToList();
            }
        }

        private static T ToItem<T>(Document document) where T : new()
        {
            var item = new T();
            foreach (var property in typeof(T).GetProperties())
            {
                var attribute = property.GetCustomAttribute<LuceneWrapAttribute>();
                if (attribute != null)
                    property.SetValue(item, document.Get(attribute.Name));
            }
            return item;
        }
    }
}
