/*
 * Plain record for one directory entry, holding name, hash text and modification-date text, which
 * ToString prints as three labelled lines.
 */
using System;

namespace SFA2Core.DataEntities
{
    public class DiskFile
    {
        public String Name { get; set; }

        public String Hash { get; set; }

        public String ModDate { get; set; }

        public override string ToString()
        {
            String f = "Name:    {0}\n" +
                       "Hash:    {1}\n" +
                       "ModDate: {2}\n";

            return String.Format(f, Name, Hash, ModDate);
        }
    }
}
