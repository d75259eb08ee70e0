using System;

namespace SFA2Core.DataEntities
{
    /// <summary>
    /// One row of the list: a listed entry joined with its notes; the list edits Notes in place and
    /// saving writes the rows back to the index.
    /// </summary>
    public class MemoryFile
    {
        public String Name { get; set; }

        public String Hash { get; set; }

        public String ModDate { get; set; }

        public String Notes { get; set; }
    }
}
