using System;
using System.Collections.Generic;
using SFA2Core.DataEntities;

namespace SFA2Core
{
    /// <summary>
    /// Two entries match only when both Name and Hash are equal, so a renamed file or a changed
    /// file counts as a different entry.
    /// </summary>
    class MemoryFileNameHashComparer : IEqualityComparer<DataEntities.MemoryFile>
    {
        #region IEqualityComparer<MemoryFile> Members

        public bool Equals(DataEntities.MemoryFile x, DataEntities.MemoryFile y)
        {
            //Check whether the compared objects reference the same data.
            if (Object.ReferenceEquals(x, y))
            {
                return true;
            }

                //Check whether any of the compared objects is null.
            else if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
            {
                return false;
            }

            //Check whether the objects' properties are equal.
            else if (x.Hash == y.Hash && x.Name == y.Name)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Built from the same two fields that Equals compares, so entries that are equal get the
        /// same code; Name and Hash must both be non-null, or this throws.
        /// </summary>
        public int GetHashCode(DataEntities.MemoryFile obj)
        {
            return obj.Name.GetHashCode() ^ obj.Hash.GetHashCode();
        }

        #endregion
    }
}
