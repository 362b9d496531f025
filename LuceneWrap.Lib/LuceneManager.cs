/*
 * Maps objects of T to Lucene documents through their LuceneWrapAttribute-tagged properties, then
 * adds, replaces or wipes them in the on-disk index whose location LuceneSearcher defines. One
 * IndexWriter is opened lazily on first use and kept across calls. Changes stay pending until
 * FinalizeWriter commits or rolls them back and drops the writer. The next call then opens a fresh
 * writer.
 */
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Store;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace LuceneWrap.Lib
{
    public class LuceneManager<T>
    {
        private IndexWriter _writer;

        private IndexWriter Writer => _writer ?? (_writer = new IndexWriter(FSDirectory.Open(LuceneSearcher.IndexPath),
            new IndexWriterConfig(LuceneSearcher.Version, LuceneSearcher.Analyzer)));

        public void AddItemToIndex(T item)
        {
            Writer.AddDocument(ToFields(item));
        }

        public void ModifyItemFromIndex(T oldItem, T newItem)
        {
            var oldEntry = new BooleanQuery();
            // Only untokenized fields hold their whole value as one term, so required exact
            // TermQueries on those fields pick out the old document.
            foreach (var field in ToFields(oldItem).Where(f => !f.FieldType.IsTokenized))
                oldEntry.Add(new TermQuery(new Term(field.Name, field.GetStringValue())), Occur.MUST);

            Writer.DeleteDocuments(oldEntry);
            Writer.AddDocument(ToFields(newItem));
        }

        public void DropIndex()
        {
            Writer.DeleteAll();
            // DeleteAll only marks documents, and committing here is what makes the emptied index
            // visible to searchers.
            FinalizeWriter(commit: true);
        }

        public void FinalizeWriter(bool commit)
        {
            if (commit)
                Writer.Dispose();
            else
                Writer.Rollback();
            _writer = null;
        }

        private static IEnumerable<Field> ToFields(T item)
        {
            foreach (var property in typeof(T).GetProperties())
            {
                var attribute = property.GetCustomAttribute<LuceneWrapAttribute>();
                if (attribute == null)
                    continue;

                var value = Convert.ToString(property.GetValue(item));
                var store = attribute.IsStored ? Field.Store.YES : Field.Store.NO;
                // TextField runs the value through the analyzer into separate terms, while
                // StringField indexes the whole value as a single term.
                if (attribute.IsSearchable)
                    yield return new TextField(attribute.Name, value, store);
                else
                    yield return new StringField(attribute.Name, value, store);
            }
        }
    }
}
