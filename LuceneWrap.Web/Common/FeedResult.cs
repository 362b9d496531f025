/*
 * Holds one feed item as Id, Title and Summary, each marked with LuceneWrapAttribute settings: all
 * three have IsStored true, and only Title and Summary have IsSearchable true.
 */
using LuceneWrap.Lib;

namespace LuceneWrap.Web.Common
{
    public class FeedResult
    {
        [LuceneWrapAttribute(IsSearchable = false, Name = "Id", IsStored = true)]
        public string Id { get; set; }

        [LuceneWrapAttribute(IsSearchable = true, Name = "Title", IsStored = true)]
        public string Title { get; set; }

        [LuceneWrapAttribute(IsSearchable = true, Name = "Summary", IsStored = true)]
        public string Summary { get; set; }
    }
}
