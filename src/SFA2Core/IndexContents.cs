/*
 * Keeps a directory's index as a list of IndexFile entries in a file named !sfaindex.xhtml. The
 * file is serialized XML that also renders itself in a browser as an HTML table. Save serializes
 * the list, then splices into the text a DOCTYPE and an embedded XSLT stylesheet, with CSS taken
 * from the application settings. Load strips those parts out again before deserializing. Callers
 * share the IndexFiles list and may read or replace it between Load and Save.
 */
using System;
using System.Collections.Generic;

using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

using System.Text.RegularExpressions;


using SFA2Core.DataEntities;

using SimpleFileAnnotator2.Properties;

namespace SFA2Core
{
    public class IndexContents
    {
        /// <summary>
        /// Stays null when Load finds no index file, and TryLoadIndex treats that as no index.
        /// </summary>
        private List<IndexFile> _indexFiles;
        private string _directory;
        public List<IndexFile> IndexFiles
        {
            get
            {
                return _indexFiles;
            }
            set
            {
                _indexFiles = value;
            }
        }

        /// <summary>
        /// A null or empty directory falls back to the application's base directory. A directory
        /// that does not exist throws FileNotFoundException.
        /// </summary>
        public IndexContents(string directory)
        {
            if (String.IsNullOrEmpty(directory))
            {
                _directory = AppDomain.CurrentDomain.BaseDirectory;
                return;
            }

            if (!Directory.Exists(directory))
            {
                throw new System.IO.FileNotFoundException();
            }
            _directory = directory;
        }

        /// <summary>
        /// Declares the id attribute as an XML ID, so the xml-stylesheet href "#stylesheet" can
        /// point to the stylesheet element embedded in the same document.
        /// </summary>
        private static readonly string styleSheetDecl = @"
<?xml-stylesheet type=""text/xml"" href=""#stylesheet""?>
<!DOCTYPE doc [
<!ATTLIST xsl:stylesheet
  id	ID	#REQUIRED>
]>";
        /// <summary>
        /// The empty template for xsl:stylesheet keeps the embedded stylesheet out of the rendered
        /// page. The recursive break template turns each CRLF in a note into a br element. The text
        /// ends inside an open style element so the settings CSS can be placed after it.
        /// </summary>
        private static readonly string styleSheet1 = @"
<xsl:stylesheet id=""stylesheet"" version=""1.0"" xmlns:xsl=""http://www.w3.org/1999/XSL/Transform"">
<xsl:template match=""xsl:stylesheet"" />
<xsl:template name=""break"">
<xsl:param name=""text"" select="".""/>
<xsl:choose>
<xsl:when test=""contains($text, '&#xD;&#xA;')"">
<xsl:value-of select=""substring-before($text, '&#xD;&#xA;')""/>
<br/>
<xsl:call-template name=""break"">
<xsl:with-param name=""text"" select=""substring-after($text,'&#xD;&#xA;')""/>
</xsl:call-template>
</xsl:when>
<xsl:otherwise>
<xsl:value-of select=""$text""/>
</xsl:otherwise>
</xsl:choose>
</xsl:template>
<xsl:template match=""/"">
<html>
<style type=""text/css"">";

/// <summary>
/// Emits one table row per IndexFile. A Hash containing DIR marks a directory, which is shown in
/// square brackets. Names containing .jpg, .bmp or .gif, in all-lower or all-upper case, become
/// links to the file itself.
/// </summary>
private static readonly string styleSheet2 = @"      
</style>
<body>
<div id=""bodycontainer"">
<table class=""tab"">
<tr class=""tabheader"">
  <th class=""tabheadername"">Nazwa pliku</th>
  <th class=""tabheadernotes"">Opis</th>
</tr>
<xsl:for-each select=""ArrayOfIndexFile/IndexFile"">
<tr>
  <td class=""tabcell"">
  <div class=""tabcelldiv"">
    <xsl:choose>
    <xsl:when test=""contains(@Hash,'DIR')"">[<xsl:value-of select=""@Name""/>]</xsl:when>
    <xsl:when test=""contains(@Name,'.jpg') or contains(@Name,'.JPG') or contains(@Name,'.bmp') or contains(@Name,'.BMP') or contains(@Name,'.gif') or contains(@Name,'.GIF')"">
    <a>
    <xsl:attribute name=""href""><xsl:value-of select=""@Name""/></xsl:attribute>
    <xsl:value-of select=""@Name""/>
    </a> 
    </xsl:when>
    <xsl:otherwise><xsl:value-of select=""@Name""/></xsl:otherwise>
    </xsl:choose>
  </div>
  </td>
  <td class=""tabcellnotes"">
  <div class=""tabcellnotesdiv"">
   <xsl:call-template name=""break"">
   <xsl:with-param name=""text"" select=""@Notes""/>
   </xsl:call-template>
  </div>
  </td>
</tr>
</xsl:for-each>
</table>
</div>
</body>
</html>
</xsl:template>
</xsl:stylesheet>";
        /// <summary>
        /// Serializes to a string first so the regexes can edit the text before anything reaches
        /// disk. The file is created or truncated only after serialization succeeds.
        /// </summary>
        public void Save()
        {
            string cssSheet = Settings.Default.CssSheet;
            StreamWriter sw = null;
            XmlWriter xw = null;
           

            try
            {
                XmlSerializer s = new XmlSerializer(typeof(List<IndexFile>));
               
                StringBuilder sb = new StringBuilder();
               
                StringWriter stringWriter = new StringWriter(sb);

                XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = Encoding.Unicode };
                xw = XmlWriter.Create(stringWriter, settings);
              
                s.Serialize(xw, _indexFiles);

                // The declaration stays first, as XML requires, and the DOCTYPE follows it. The
                // second replacement puts the stylesheet right after the opening ArrayOfIndexFile
                // tag. Without Singleline the dot stops at a line break, so that match ends at the
                // last > on the root tag's line.
                string buf = Regex.Replace(sb.ToString(), @"^(?<begin><\?xml version.*\?>)", "${begin}" + styleSheetDecl, RegexOptions.Singleline);
                
                string buf1 = Regex.Replace(buf, @"(?<array><ArrayOfIndexFile.*>)", "${array}" + styleSheet1 + cssSheet + styleSheet2,(RegexOptions.Multiline));
                
                FileStream fs = new FileStream(Path.Combine(_directory,"!sfaindex.xhtml"), FileMode.Create);
                
                // Written in the UTF-16 that the XML declaration names.
                sw = new StreamWriter(fs, Encoding.Unicode);
                sw.Write(buf1);
                
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                // Closing the StreamWriter flushes its buffered text and closes the FileStream
                // under it.
                if (sw != null)
                {
                    sw.Close();
                }
                if (xw != null)
                {
                    xw.Close();
                }
            }
        }
        
       

        /// <summary>
        /// Leaves IndexFiles untouched when the file is missing. Otherwise it removes the DOCTYPE,
        /// which XmlReader's default settings reject, and the embedded stylesheet. Singleline lets
        /// both patterns span their multi-line blocks.
        /// </summary>
        public void Load()
        {
            string path = Path.Combine(_directory, "!sfaindex.xhtml");

            if (!File.Exists(path))
            {
                return;
            }

            StreamReader sr2 = null;
            XmlReader xr = null;


            try
            {
                XmlSerializer s = new XmlSerializer(typeof(List<IndexFile>));

                FileStream fs = new FileStream(path, FileMode.Open);

                // Byte-order-mark detection, on by default, reads back the UTF-16 text that Save
                // wrote.
                sr2 = new StreamReader(fs);

                string buf = Regex.Replace(sr2.ReadToEnd(), @"<!DOCTYPE.*]>", "",RegexOptions.Singleline);
                string buf2 = Regex.Replace(buf, @"<xsl:stylesheet.*</xsl:stylesheet>", "",RegexOptions.Singleline);

                StringReader stringReader = new StringReader(buf2);
                
                xr = XmlReader.Create(stringReader);

                // Any exception, including one from a malformed file, propagates to the caller,
                // and TryLoadIndex turns it into an Error status.
                _indexFiles = (List<IndexFile>)s.Deserialize(xr);
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (sr2 != null)
                {
                    sr2.Close();
                }
                if (xr != null)
                {
                    xr.Close();
                }
            }
        }

        /// <summary>
        /// Writes each entry's labelled block to the console. It needs IndexFiles to be non-null.
        /// </summary>
        public void PrintContents()
        {
            _indexFiles.ForEach(x => Console.WriteLine(x.ToString()));
        }
    }

}
