/*
 * One index entry whose Name, Hash and Notes are serialized as XML attributes. ToString prints
 * them as three labelled lines.
 */
using System.Xml.Serialization;

namespace SFA2Core.DataEntities
{
    [XmlRoot("IndexFile")]
    public class IndexFile
    {
        [XmlAttribute("Notes")]
        public string Notes { get; set; }

        [XmlAttribute("Hash")]
        public string Hash { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        public override string ToString()
        {
            string resFormat = "Name:    {0}\nHash:    {1}\nNotes:   {2}\n";

            return string.Format(resFormat, Name, Hash, Notes);
        }
    }
}
