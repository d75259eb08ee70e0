/*
 * Reconciles a directory's current files with its stored index so each file keeps the notes from
 * its matching entry. The caller loads the index through TryLoadIndex, then BuildIndex joins the
 * disk listing against the index entries and stores the merged MemoryFiles list, and
 * CommitIndexContents writes that list back through the shared IndexContents. BuildIndex needs
 * IndexFiles to be non-null, and CommitIndexContents needs BuildIndex to have run first.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SFA2Core.DataEntities;
using System.Linq;

    namespace SFA2Core
    {

        public class IndexBuilder
        {
            /// <summary>
            /// Null until BuildIndex runs; CommitIndexContents reads it.
            /// </summary>
            private List<MemoryFile> _memoryFiles;
            private DiskDirectory _diskDirectory;
            private IndexContents _indexContents;
            /// <summary>
            /// Used only by the Union in BuildIndex to drop duplicates among the unchanged and
            /// renamed entries.
            /// </summary>
            private MemoryFileNameHashComparer _hashNameComparer;

            public List<MemoryFile> MemoryFiles
            {
                get { return _memoryFiles; }
            }

            public string ActualCurrentDirectory
            {
                get;set;
            }

            public IndexBuilder(DiskDirectory dd, IndexContents ic, string actualCurrentDirectory)
            {
                
                _diskDirectory = dd;
                _indexContents = ic;
                _hashNameComparer = new MemoryFileNameHashComparer();
                ActualCurrentDirectory = actualCurrentDirectory;
            }

            public Task<List<DiskFile>> EnumerateDiskFiles()
            {
                return _diskDirectory.EnumerateFilesAsync();
            }
            /// <summary>
            /// Any exception from Load gives Error and leaves IndexFiles as it was. A null list
            /// after loading means there is no index file, so it is replaced with an empty one;
            /// BuildIndex can then still run and puts every disk file in the added group.
            /// </summary>
            public IndexStatus TryLoadIndex()
            {
                try
                {
                    _indexContents.Load();
                }
                catch (System.Exception )
                {
                    return IndexStatus.Error;
                }

                if (_indexContents.IndexFiles == null)
                {
                    _indexContents.IndexFiles = new List<IndexFile>();
                    return IndexStatus.NotExists;
                }
                return IndexStatus.SuccessfulRead;
                
            }

            /// <summary>
            /// Sorts disk files into groups by comparing name and hash with the index, and only
            /// groups that match an index entry inherit its notes. Example: disk a.txt has hash H1
            /// and index a.txt has H0, so a.txt is modified and keeps its old notes. Disk b.txt has
            /// H2, index c.txt has H2, and the index has no b.txt, so b.txt is renamed and carries
            /// c.txt's notes. Index entries with no disk counterpart are left out of the result.
            /// </summary>
            public void BuildIndex()
            {
                //EXISTING AND UNCHANGED FILES
                var unchanged = from f in _diskDirectory.DiskFiles
                                join i in _indexContents.IndexFiles on f.Hash equals i.Hash
                                where f.Name == i.Name
                                select new { f, i };
                

                // Unchanged means the same name and hash. The notes come from the index entry and
                // the other fields come from disk.
                var unchanged_mem = from d in unchanged
                                                select new MemoryFile()
                                                {
                                                    Hash = d.f.Hash,
                                                    ModDate = d.f.ModDate,
                                                    Name = d.f.Name,
                                                    Notes = d.i.Notes
                                                };


                    

                //NEWLY ADDED FILES
                var added =
                    from f in _diskDirectory.DiskFiles
                    where _indexContents.IndexFiles.All(
                                i => f.Hash == DiskDirectory.DIRMD5? i.Name != f.Name: 
                                     i.Name != f.Name && i.Hash != f.Hash)
                    select new MemoryFile()
                    {
                        // A directory counts as added when no index entry has its name, because
                        // directories share the DIRMD5 hash. A file counts as added only when no
                        // entry shares its name or its hash; indexed content under a new name goes
                        // to the renamed group instead.
                        Hash = f.Hash,
                        ModDate = f.ModDate,
                        Name = f.Name,
                        Notes = ""
                    };

                //MODIFIED FILES
                var modified = from f in _diskDirectory.DiskFiles
                               join i in _indexContents.IndexFiles on f.Name equals i.Name
                               where f.Hash != i.Hash
                               select new { f, i };

                // Modified means the name is in the index but the hash differs, so the notes
                // follow the name.
                var modified_mem = (from d in modified
                                                select new MemoryFile()
                                                {
                                                    Hash = d.f.Hash,
                                                    ModDate = d.f.ModDate,
                                                    Name = d.f.Name,
                                                    Notes = d.i.Notes,
                                                });
  

                //RENAMED FILES
                var renamed = from f in _diskDirectory.DiskFiles
                              where f.Hash != DiskDirectory.DIRMD5
                              join i in _indexContents.IndexFiles on f.Hash equals i.Hash
                              where f.Name != i.Name && _indexContents.IndexFiles.All(x => x.Name != f.Name)
                              select new { f, i };

                // Renamed means same content hash under a name the index does not hold, so notes
                // follow the content; a file that kept its name keeps its own notes. Directories are
                // left out because they all share the DIRMD5 hash.
                var renamed_mem = (from d in renamed
                                                   select new MemoryFile()
                                                   {
                                                       Hash = d.f.Hash,
                                                       ModDate = d.f.ModDate,
                                                       Name = d.f.Name,
                                                       Notes = d.i.Notes,
                                                   });
                

                // The comparer drops entries matching on name and hash, so a file whose content
                // matches several index entries appears once.
                var unchanged_renamed = unchanged_mem
                   .Union(renamed_mem, _hashNameComparer);

                // Concat keeps duplicates, so only the unchanged and renamed groups pass through
                // the comparer.
                var unchanged_renamed_added = unchanged_renamed.Concat(added) ;
                var combined = unchanged_renamed_added.Concat(modified_mem);

                // Directories come before all other entries, and each group is ordered newest
                // first by ModDate. The deferred query runs when ToList is called below.
                var memoryFilesDir = combined
                                        .Where(f => f.Hash == DiskDirectory.DIRMD5)
                                        .OrderByDescending(f => f.ModDate);
                var memoryFilesOther = combined
                                            .Where(f => f.Hash != DiskDirectory.DIRMD5)
                                            .OrderByDescending(f => f.ModDate);

                _memoryFiles = (memoryFilesDir.Concat(memoryFilesOther)).ToList();
            }

            /// <summary>
            /// Replaces the whole index with the name, hash and notes from the last BuildIndex
            /// result, drops ModDate, and saves. Run before BuildIndex, the query throws on the
            /// null list.
            /// </summary>
            public void CommitIndexContents()
            {
                _indexContents.IndexFiles = (from x in _memoryFiles
                    select new IndexFile()
                    {
                        Name = x.Name,
                        Hash = x.Hash,
                        Notes = x.Notes
                    }).ToList();

                _indexContents.Save();
            }

        }



    }
