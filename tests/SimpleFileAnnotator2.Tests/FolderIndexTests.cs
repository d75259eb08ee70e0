/*
 * Each fact fills a fresh temporary folder and opens it through Open. Open scans the folder, reads
 * any saved index and then merges the two, and each fact checks the resulting MemoryFile rows.
 * CommitIndexContents saves the notes, and a later Open reads the written index back. The rename
 * and change cases show that notes find their file again either by name or by content. The last
 * fact parses the saved index and applies the stylesheet embedded in it, as a browser would, to
 * check the page it renders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using SFA2Core;
using SFA2Core.DataEntities;
using Xunit;

namespace SimpleFileAnnotator2.Tests
{
    /// <summary>
    /// Opens and saves a temporary folder the way MainWindow.LoadDirectory and the save command do.
    /// </summary>
    public class FolderIndexTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each fact, so each fact gets its own folder; the "N"
        /// format gives 32 hex digits with no hyphens.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "sfa2test-" + Guid.NewGuid().ToString("N"));

        public FolderIndexTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // The recursive delete also removes any index file and subfolders a fact leaves
            // behind.
            Directory.Delete(_dir, true);
        }

        private IndexBuilder Open(out IndexStatus status)
        {
            var diskDirectory = new DiskDirectory(_dir);
            var indexBuilder = new IndexBuilder(diskDirectory, new IndexContents(_dir), _dir);

            // The folder is scanned before the saved index is read. BuildIndex, which fills
            // MemoryFiles, runs only when the read did not end in Error. The builder is returned
            // either way so a fact can still check the status.
            diskDirectory.EnumerateFiles();
            status = indexBuilder.TryLoadIndex();
            if (status != IndexStatus.Error)
            {
                indexBuilder.BuildIndex();
            }
            return indexBuilder;
        }

        private IndexBuilder Open()
        {
            IndexStatus status;
            return Open(out status);
        }

        private string Write(string name, string content, DateTime? modified = null)
        {
            string path = Path.Combine(_dir, name);
            File.WriteAllText(path, content);
            if (modified.HasValue)
            {
                // This is set after writing, since the write itself stamps the file with the
                // current time.
                File.SetLastWriteTime(path, modified.Value);
            }
            return path;
        }

        private static MemoryFile Entry(IndexBuilder indexBuilder, string name)
        {
            // Single throws when the name is missing or listed more than once, so each lookup also
            // checks that the entry appears exactly once.
            return indexBuilder.MemoryFiles.Single(f => f.Name == name);
        }

        [Fact]
        public void OpeningListsHashesAndDatesWithFoldersFirstNewestFirstAndHiddenFilesLeftOut()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "sub"));
            // The fixed date, 2020-01-02 03:04:05, lets the ModDate check below confirm
            // zero-padded fields, and it puts old.txt behind new.txt.
            Write("old.txt", "abc", new DateTime(2020, 1, 2, 3, 4, 5));
            Write("new.txt", "", new DateTime(2021, 1, 1));
            File.SetAttributes(Write(".hidden", "x"), FileAttributes.Hidden);

            IndexStatus status;
            List<MemoryFile> files = Open(out status).MemoryFiles;

            Assert.Equal(IndexStatus.NotExists, status);
            // The folder comes first even though no date was set on it, then files follow newest
            // first; .hidden is left out.
            Assert.Equal(new[] { "sub", "new.txt", "old.txt" }, files.Select(f => f.Name));
            // Folders carry the marker (DIR) in place of a hash; the two file hashes are those of
            // the empty and the "abc" contents written above.
            Assert.Equal(
                new[] { "(DIR)", "d41d8cd98f00b204e9800998ecf8427e", "900150983cd24fb0d6963f7d28e17f72" },
                files.Select(f => f.Hash));
            Assert.Equal("2020-01-02 03:04:05", files[2].ModDate);
            // Entries with no saved note get an empty string, not null.
            Assert.All(files, f => Assert.Equal("", f.Notes));
        }

        [Fact]
        public void OpeningListsNoMoreThanTheDemosThreeEntries()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "d1"));
            Directory.CreateDirectory(Path.Combine(_dir, "d2"));
            for (int i = 0; i < 4; i++)
            {
                Write("f" + i + ".txt", "content " + i);
            }

            // Two folders and four files make six entries, yet only three are listed.
            Assert.Equal(3, Open().MemoryFiles.Count);
        }

        [Fact]
        public void SavedNotesComeBackAndAnIndexThatIsNotXmlIsAnError()
        {
            Write("a.txt", "alpha");
            Directory.CreateDirectory(Path.Combine(_dir, "sub"));
            IndexBuilder first = Open();
            // Line breaks, angle brackets, an ampersand and quotes must all survive the XML round
            // trip unchanged.
            Entry(first, "a.txt").Notes = "line 1\r\nline <2> & \"3\"";
            Entry(first, "sub").Notes = "a folder";
            first.CommitIndexContents();

            IndexStatus status;
            IndexBuilder second = Open(out status);

            Assert.Equal(IndexStatus.SuccessfulRead, status);
            Assert.Equal("line 1\r\nline <2> & \"3\"", Entry(second, "a.txt").Notes);
            Assert.Equal("a folder", Entry(second, "sub").Notes);

            // A cut-off index file makes TryLoadIndex return Error rather than NotExists.
            File.WriteAllText(Path.Combine(_dir, "!sfaindex.xhtml"), "<ArrayOfIndexFile><IndexFile");
            Open(out status);

            Assert.Equal(IndexStatus.Error, status);
        }

        [Fact]
        public void NotesFollowRenamedAndChangedFilesWhileNewFilesComeInEmpty()
        {
            Write("a.txt", "alpha");
            Write("b.txt", "beta");
            IndexBuilder first = Open();
            Entry(first, "a.txt").Notes = "note a";
            Entry(first, "b.txt").Notes = "note b";
            first.CommitIndexContents();

            // After the rename, a.txt's note can only be found through its unchanged content;
            // after the edit, b.txt's note can only be found through its unchanged name.
            File.Move(Path.Combine(_dir, "a.txt"), Path.Combine(_dir, "renamed.txt"));
            Write("b.txt", "beta, changed");
            IndexBuilder second = Open();

            Assert.Equal("note a", Entry(second, "renamed.txt").Notes);
            Assert.Equal("note b", Entry(second, "b.txt").Notes);

            File.Delete(Path.Combine(_dir, "b.txt"));
            Write("new.txt", "gamma");
            IndexBuilder third = Open();

            // The index saved by the first open is now listed as well. Ordinal sorting puts "!"
            // before letters and keeps the check independent of listing order.
            Assert.Equal(new[] { "!sfaindex.xhtml", "new.txt", "renamed.txt" }, third.MemoryFiles.Select(f => f.Name).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal("", Entry(third, "new.txt").Notes);
            Assert.Equal("note a", Entry(third, "renamed.txt").Notes);

            // b.txt keeps its name and takes a.txt's old content: its own note, listed once.
            File.Delete(Path.Combine(_dir, "new.txt"));
            Write("b.txt", "alpha");
            IndexBuilder fourth = Open();

            Assert.Equal("note b", Entry(fourth, "b.txt").Notes);
        }

        [Fact]
        public void SavedIndexTransformedByItsOwnStylesheetGivesARowPerEntry()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "sub"));
            Write("a.txt", "alpha");
            IndexBuilder indexBuilder = Open();
            Entry(indexBuilder, "a.txt").Notes = "one\r\ntwo żółć";
            indexBuilder.CommitIndexContents();

            // As a browser does: the file is read in the encoding it declares, and
            // href="#stylesheet" names the element whose id is "stylesheet".
            var document = new XmlDocument();
            // Parse lets the reader accept a DOCTYPE, which the default setting, Prohibit, rejects
            // with an exception.
            using (var reader = XmlReader.Create(Path.Combine(_dir, "!sfaindex.xhtml"), new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse }))
            {
                document.Load(reader);
            }
            var stylesheet = new XmlDocument();
            // The stylesheet element is copied out into its own document so XslCompiledTransform
            // can load it; the transform then runs over the whole index.
            stylesheet.LoadXml(document.SelectSingleNode("//*[@id='stylesheet']").OuterXml);
            var transform = new XslCompiledTransform();
            transform.Load(stylesheet);
            var html = new StringBuilder();
            using (var writer = new StringWriter(html))
            {
                transform.Transform(document, null, writer);
            }

            string page = html.ToString();
            // Splitting on "<tr" yields one more piece than there are matches, so this counts the
            // table rows.
            Assert.Equal(3, page.Split(new[] { "<tr" }, StringSplitOptions.None).Length - 1);
            // A folder's name is shown in square brackets.
            Assert.Contains("[sub]", page);
            // The CRLF in the note becomes a br tag, and the non-ASCII letters survive the file's
            // declared encoding.
            Assert.Contains("one<br>two żółć", page);
        }
    }
}
