/*
 * Orders MemoryFile objects for non-generic sorting by their ModDate strings, in the direction
 * given at construction. Entries whose Hash equals DiskDirectory.DIRMD5 are treated as directories
 * and compared against files in their own way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;

namespace SFA2Core
{
    class MemoryFileModDateComparer : IComparer
    {
        ListSortDirection _direction;

        public MemoryFileModDateComparer(ListSortDirection dir)
        {
            _direction = dir;
        }

        /// <summary>
        /// Both arguments are cast to MemoryFile, so any other type throws InvalidCastException,
        /// and a null argument throws when its Hash is read.
        /// </summary>
        public int Compare(object x, object y)
        {
            DataEntities.MemoryFile mfx = (DataEntities.MemoryFile)x;
            DataEntities.MemoryFile mfy = (DataEntities.MemoryFile)y;

            // A directory paired with a file is compared with a prefix added to its date: "!!!"
            // when ascending, or "ZZZ" with the result negated when descending. Under cultures
            // that rank "!" below and "Z" above the date's digits, the directory comes first in
            // both directions.
            if (mfx.Hash == DiskDirectory.DIRMD5 && mfy.Hash != DiskDirectory.DIRMD5)
            {
                if (_direction == ListSortDirection.Ascending)
                {
                    return String.Compare("!!!" + mfx.ModDate, mfy.ModDate, StringComparison.CurrentCulture);
                }
                else
                {
                    return -1* String.Compare("ZZZ" + mfx.ModDate, mfy.ModDate, StringComparison.CurrentCulture);
                }
            }
            if (mfx.Hash != DiskDirectory.DIRMD5 && mfy.Hash == DiskDirectory.DIRMD5)
            {
                if (_direction == ListSortDirection.Ascending)
                {
                    return String.Compare(mfx.ModDate, "!!!" + mfy.ModDate, StringComparison.CurrentCulture);
                }
                else
                {
                    return -1 * String.Compare(mfx.ModDate, "ZZZ" + mfy.ModDate, StringComparison.CurrentCulture);
                }
            }
            else
            {
                // Two directories, or two files, compare their dates directly, and descending only
                // negates that result.
                if (_direction == ListSortDirection.Ascending)
                {
                    return String.Compare(mfx.ModDate, mfy.ModDate, StringComparison.CurrentCulture);
                }
                else
                {
                    return -1 * String.Compare(mfx.ModDate, mfy.ModDate, StringComparison.CurrentCulture);
                }
            }
        }
    }
}
