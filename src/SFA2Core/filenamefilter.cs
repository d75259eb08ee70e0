using System;
using SFA2Core.DataEntities;

namespace SFA2Core
{
    /// <summary>
    /// Filters for the list's view, made from the search text: FilterFunc keeps the entries whose
    /// name or notes contain the text, ignoring case, and NegatedFilterFunc keeps the others.
    /// </summary>
    public class FileNameFilter
    {
        private readonly string _text;

        public FileNameFilter(string text)
        {
            _text = text;
        }

        public bool FilterFunc(object item)
        {
            MemoryFile mf = (MemoryFile)item;

            return Contains(mf.Name) || Contains(mf.Notes);
        }

        public bool NegatedFilterFunc(object item)
        {
            return !FilterFunc(item);
        }

        private bool Contains(string value)
        {
            return value != null && value.IndexOf(_text, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }
    }
}
