/*
 * Orders MemoryFile objects by Name for non-generic sorting, in the direction given at
 * construction. It uses the same prefix scheme as the date comparer to keep DIRMD5-marked
 * directories apart from files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;

namespace SFA2Core
{
    class MemoryFileNameComparer : IComparer
    {
        ListSortDirection _direction;
        
        public MemoryFileNameComparer(ListSortDirection dir)
        {
            _direction = dir;
        }

        /// <summary>
        /// Both casts throw InvalidCastException for a non-MemoryFile argument, and a null argument
        /// throws when its Hash is read.
        /// </summary>
        public int Compare(object x, object y)
        {
            DataEntities.MemoryFile mfx = (DataEntities.MemoryFile)x;
            DataEntities.MemoryFile mfy = (DataEntities.MemoryFile)y;

            // Example: directory "Docs" against file "a.txt" when ascending compares "!!!Docs"
            // with "a.txt". Without the prefix, a.txt would sort first, but where the culture
            // ranks "!" below letters, Docs comes first. When descending, "ZZZDocs" is compared
            // and the result negated.
            if (mfx.Hash == DiskDirectory.DIRMD5 && mfy.Hash != DiskDirectory.DIRMD5)
            {
                if (_direction == ListSortDirection.Ascending)
                {
                    return String.Compare("!!!" + mfx.Name, mfy.Name, StringComparison.CurrentCulture);
                }
                else
                {
                    return -1 * String.Compare("ZZZ" + mfx.Name, mfy.Name, StringComparison.CurrentCulture);
                }
            }
            if (mfx.Hash != DiskDirectory.DIRMD5 && mfy.Hash == DiskDirectory.DIRMD5)
            {
                if (_direction == ListSortDirection.Ascending)
                {
                    return String.Compare(mfx.Name, "!!!" + mfy.Name, StringComparison.CurrentCulture);
                }
                else
                {
                    return -1 * String.Compare(mfx.Name, "ZZZ" + mfy.Name, StringComparison.CurrentCulture);
                }
            }
            else
            {
                // Same-kind pairs compare names directly with the current culture, and descending
                // negates the result.
                if (_direction == ListSortDirection.Ascending)
                {
                    return String.Compare(mfx.Name, mfy.Name, StringComparison.CurrentCulture);
                }
                else
                {
                    return -1 * String.Compare(mfx.Name, mfy.Name, StringComparison.CurrentCulture);
                }
            }
        }
    }
}
