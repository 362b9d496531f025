/*
 * Marks a property for indexing under field Name, where IsSearchable tokenizes it and IsStored
 * makes it retrievable.
 */
using System;

namespace LuceneWrap.Lib
{
    [AttributeUsage(AttributeTargets.Property)]
    public class LuceneWrapAttribute : Attribute
    {
        public string Name { get; set; }

        public bool IsSearchable { get; set; }

        public bool IsStored { get; set; }
    }
}
