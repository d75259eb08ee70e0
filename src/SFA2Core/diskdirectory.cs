using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace SFA2Core
{
    /// <summary>
    /// Lists one folder's visible entries with a modification date and a content hash each,
    /// directories marked by DIRMD5 instead of a hash.
    /// </summary>
    public class DiskDirectory
    {
        /// <summary>
        /// Stored in the Hash field of directory entries; the comparers test for this value to tell
        /// directories from files, so it must not look like a hex digest.
        /// </summary>
        public const String DIRMD5 = "(DIR)";

        private List<SFA2Core.DataEntities.DiskFile> _diskFiles;
        private string _directory;

        private dynamic _demoCounter;
        private Func<int> _demoCounterCode;

        public List<SFA2Core.DataEntities.DiskFile> DiskFiles
        {
            get { return _diskFiles; }
            set { _diskFiles = value; }
        }

        /// <summary>
        /// Returns the date in yyyy-MM-dd HH:mm:ss form, so plain string order equals time order,
        /// which MemoryFileModDateComparer relies on.
        /// </summary>
        private string GetLastWriteTimeCorrected(string file)
        {
            DateTime dt = File.GetLastWriteTime(file);

            // A write time before 1980 is taken as unusable and the creation time is shown
            // instead, e.g. a write time of 1601-01-01 gives way to the creation date.
            if (dt.Year < 1980)
            {
                return File.GetCreationTime(file).ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                return dt.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        /// <summary>
        /// This function generates an MD5 hash of given file contents
        /// </summary>
        /// <param name="file">This specifies the full path of the file for which the hash is generated</param>
        /// <returns>The method returns hash value converted to a string</returns>
        private string GetMD5Hash(string file)
        {
            // Declared outside the try so the finally block can release whatever was opened before
            // a failure.
            FileStream fStream = null;
            MD5 md5 = null;
            String md5Value = null;

            try
            {
                fStream = new FileStream(file, FileMode.Open, FileAccess.Read);
                md5 = new MD5CryptoServiceProvider();
                byte[] hash = md5.ComputeHash(fStream);
                StringBuilder formatedValueBuilder = new StringBuilder();

                // Each byte becomes two lowercase hex digits, so the 16-byte digest yields a
                // 32-character string.
                foreach (var x in hash.Select(x => x.ToString("x2")))
                {
                    formatedValueBuilder.Append(x);
                }

                md5Value = formatedValueBuilder.ToString();
            }
            catch(Exception)
            {
                md5Value = null;
            }
            finally
            {
                if (md5 != null)
                { 
                    md5.Dispose();
                }
                if (fStream != null)
                {
                    fStream.Close();
                }
                
            }
            return md5Value;
        }

        /// <summary>
        /// The simple constructor of DiskDirectory object
        /// </summary>
        /// <param name="directory">The path of the disk directory to be examined</param>
        public DiskDirectory(String directory)
        {
            // A null or empty path falls back to the application's own folder.
            if (String.IsNullOrEmpty(directory))
            {
                this._directory = AppDomain.CurrentDomain.BaseDirectory;
            }
            else
            {
                if (Directory.Exists(directory))
                {
                    this._directory = directory;

                    //_demoCounter decides how many (direcrories|files) is/are going to be displayed
                    _demoCounterCode = new Func<int>(() => 
                                                        {
                                                            return 2;
                                                        });
                }
                else
                {
                    // A missing folder is rejected here, so EnumerateFiles can assume the path
                    // existed at construction time.
                    throw new FileNotFoundException();
                }
            }   
        }

        /// <summary>
        /// This is an asynchronous wrapping function for EnumerateFiles function
        /// </summary>
        /// <returns>List of DiskFile objects</returns>
        public System.Threading.Tasks.Task<List<SFA2Core.DataEntities.DiskFile>> EnumerateFilesAsync()
        {
            // Runs EnumerateFiles and hands back the DiskFiles list it fills in.
            Func<List<SFA2Core.DataEntities.DiskFile>> enumFilesAsyncWrapper = delegate()
                        {
                            this.EnumerateFiles();
                            return DiskFiles;
                        };

            // The task is created but not started; the caller must start it before awaiting its
            // result.
            var t = new System.Threading.Tasks.Task<List<SFA2Core.DataEntities.DiskFile>>(enumFilesAsyncWrapper);

            return t;
        }

        /// <summary>
        /// This function generates the list of DiskFile objects that represent files and directories in the examined directory. This list shall be set as the value of DiskFiles property
        /// </summary>
        public void EnumerateFiles()
        {
            DirectoryInfo di = new DirectoryInfo(_directory);

            //Hidden and system files are ignored
            
            FileInfo[] ff = di.GetFiles().Where((FileInfo f) => 
                                    {
                                        return ((f.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                                                    && ((f.Attributes & FileAttributes.System) != FileAttributes.System); 
                                    }).ToArray();

            //Hidden and system directories are ignored

            DirectoryInfo[] di2 = di.GetDirectories().Where((DirectoryInfo d) => 
                                        {
                                            return ((d.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                                                     && ((d.Attributes & FileAttributes.System) != FileAttributes.System);
                                        }).ToArray();
            

            // Evaluated on every enumeration rather than in the constructor, so the limit is read
            // each time the folder is listed.
            _demoCounter = _demoCounterCode.Invoke();

            // A count above the limit means at least three entries, so indexes 0 to 2 are in
            // range.
            if(ff.Count() > _demoCounter)
            {
                ff =  new FileInfo[]{ff[0], ff[1], ff[2]};
            }

            if(di2.Count() > _demoCounter )
            {
                di2 = new DirectoryInfo[]{di2[0], di2[1], di2[2]};
            }

            //DIRECTORIES

            var diDir = from d in di2.AsParallel()
                        select new DataEntities.DiskFile()
                        {
                            Name = d.Name,
                            Hash = DiskDirectory.DIRMD5,
                            ModDate = GetLastWriteTimeCorrected(d.FullName)
                        };

            //FILES

            var diFiles = from f in ff.AsParallel()
                          select new DataEntities.DiskFile()
                          {
                              Name = f.Name,
                              Hash = this.GetMD5Hash(f.FullName),
                              ModDate = GetLastWriteTimeCorrected(f.FullName)
                          };  
            
            //COMBINE DIR and FILES
            //No more than 3 elements

            _diskFiles = diDir.Concat(diFiles).Take(3).ToList();
        }
    }
}
