/*
 * Checks the search filter and the two sort comparers on plain MemoryFile objects, with no window
 * involved. The filter is tried on one item at a time, and the comparers run through
 * ArrayList.Sort, which takes a non-generic IComparer.
 */
using System.Collections;
using System.ComponentModel;
using System.Linq;
using SFA2Core;
using SFA2Core.DataEntities;
using Xunit;

namespace SimpleFileAnnotator2.Tests
{
    /// <summary>
    /// The search filter and the sort comparers that MainWindow sets on the list's view.
    /// </summary>
    public class ListRulesTests
    {
        /// <summary>
        /// Hash defaults to an ordinary value; passing "(DIR)" makes the entry count as a folder.
        /// </summary>
        private static MemoryFile File(string name, string notes, string hash = "0123", string modDate = "")
        {
            return new MemoryFile { Name = name, Notes = notes, Hash = hash, ModDate = modDate };
        }

        [Fact]
        public void SearchFilterKeepsNameOrNotesMatchesIgnoringCaseAndItsNegationTheRest()
        {
            var byName = File("Report.TXT", "");
            var byNotes = File("b.txt", "see the REPORT");
            var neither = File("c.txt", "other");
            // Lower-case search text tried against "Report.TXT" and "REPORT" checks that case is
            // ignored in both name and notes.
            var filter = new FileNameFilter("report");

            Assert.True(filter.FilterFunc(byName));
            Assert.True(filter.FilterFunc(byNotes));
            Assert.False(filter.FilterFunc(neither));
            Assert.False(filter.NegatedFilterFunc(byName));
            Assert.False(filter.NegatedFilterFunc(byNotes));
            Assert.True(filter.NegatedFilterFunc(neither));
        }

        private static string[] Sorted(IComparer comparer)
        {
            // Within each group the dates run in the same order as the names, so both comparers
            // must give the same result. Sorting by date alone, ignoring folders, would give beta,
            // alpha, omega, zeta instead.
            var list = new ArrayList
            {
                File("beta", "", "0123", "2018-01-01 00:00:00"),
                File("zeta", "", "(DIR)", "2022-01-01 00:00:00"),
                File("omega", "", "0123", "2021-01-01 00:00:00"),
                File("alpha", "", "(DIR)", "2019-01-01 00:00:00"),
            };
            list.Sort(comparer);
            return list.Cast<MemoryFile>().Select(f => f.Name).ToArray();
        }

        [Fact]
        public void SortComparersKeepFoldersAheadOfFilesInEitherDirection()
        {
            Assert.Equal(new[] { "alpha", "zeta", "beta", "omega" }, Sorted(new MemoryFileNameComparer(ListSortDirection.Ascending)));
            // Descending reverses the order only inside each group, so zeta and alpha still come
            // ahead of every file.
            Assert.Equal(new[] { "zeta", "alpha", "omega", "beta" }, Sorted(new MemoryFileNameComparer(ListSortDirection.Descending)));
            Assert.Equal(new[] { "alpha", "zeta", "beta", "omega" }, Sorted(new MemoryFileModDateComparer(ListSortDirection.Ascending)));
            Assert.Equal(new[] { "zeta", "alpha", "omega", "beta" }, Sorted(new MemoryFileModDateComparer(ListSortDirection.Descending)));
        }
    }
}
