/*
 * Main window for browsing one directory and keeping notes on its files. A directory can come from
 * the path box, a drop, the command line, the folder dialog, the up button or opening a subfolder;
 * each of these calls LoadDirectory. LoadDirectory runs a background task that lists the files,
 * loads and builds the index, then hands a list view to the UI thread. Most handlers do nothing
 * while that task runs, which they check through IsBackgroundTaskRunning. _notepadDirty marks
 * unsaved notes: the title shows " *", Ctrl+S commits them, and DiscardNonsavedView asks before a
 * switch or exit would lose them. Typing in the search box applies a delayed filter, and clicking
 * a column header sorts the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using SFA2Core;
using SFA2Core.DataEntities;
using Microsoft.Win32;
using System.Diagnostics;

namespace SimpleFileAnnotator2
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Replaced on each load and set to null by ResetProgramState, so handlers check it for
        /// null before reading ActualCurrentDirectory.
        /// </summary>
        public IndexBuilder IndexBuilder { get; set; }
        public string CurrentDirectory { get; set; }
        /// <summary>
        /// Kept between 6 and 24: the constructor checks the stored value and the Ctrl+wheel
        /// handler clamps each change.
        /// </summary>
        public double NotesFontSize { get; set; }

        /// <summary>
        /// Built again on each load and passed to the new IndexBuilder together with
        /// _indexContents.
        /// </summary>
        private DiskDirectory _diskDirectory;
        private IndexContents _indexContents;
        /// <summary>
        /// Wraps IndexBuilder.MemoryFiles once a load succeeds. Save, search, sort and delete treat
        /// null here as "no directory loaded" and return early.
        /// </summary>
        private ListCollectionView _lstListCollectionView;

        /// <summary>
        /// Cancelled by the loading task itself when it fails, so its continuation knows not to
        /// build the list.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSourceForLoadingTask;
        /// <summary>
        /// Each search keystroke cancels the previous source, so only the last delayed filter is
        /// applied.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSourceForFilterTask;
        /// <summary>
        /// While this task has not completed, most handlers return without acting.
        /// </summary>
        private Task _readingFilesTask;
        /// <summary>
        /// True while the notes box has focus, so Enter and Backspace are not taken as list
        /// commands.
        /// </summary>
        private bool _noteIsBeingEdited;
        /// <summary>
        /// Set by any change to the notes text and cleared by save, load and reset. It drives the "
        /// *" in the title and the discard prompt.
        /// </summary>
        private bool _notepadDirty;

        private readonly App _app;
        /// <summary>
        /// Set by lviSelected and used as the target of OpenBySystem.
        /// </summary>
        private MemoryFile _lastSelectedItem;
        /// <summary>
        /// Chooses whether the search keeps names that match the query or names that do not match.
        /// </summary>
        private enum EllState : short { Contains, NotContains }

        private Task _filterListTask;
        /// <summary>
        /// Both brushes are copied from the ellipses at construction so the mode toggle can swap
        /// them between the three ellipses.
        /// </summary>
        private readonly Brush _ellFilterGreen;
        private readonly Brush _ellFilterGrey;
        private EllState _ellState;

        private readonly RoutedCommand _saveCommand;
        private readonly RoutedCommand _focusSearchTextBox;

        public MainWindow()
        {
            // Must come before ResetProgramState, which writes to named controls such as lstFiles
            // and txtDirectory.
            InitializeComponent();
            ResetProgramState();
            _app = (App)Application.Current;

            // The window's bindings take their interface strings from the language chosen at start.
            DataContext = _app.CurrentLanguageUnit;

            // Set as btnSave's command so the button and Ctrl+S share one binding and one
            // CanExecute check.
            _saveCommand = new RoutedCommand(
                    "Save",
                    typeof(MainWindow),
                    new InputGestureCollection() { new KeyGesture(Key.S, ModifierKeys.Control) }
                );
            btnSave.Command = _saveCommand;

            _focusSearchTextBox = new RoutedCommand(
                    "FocusSearch",
                    typeof(MainWindow),
                    new InputGestureCollection() { new KeyGesture(Key.F, ModifierKeys.Control) }
                );

            // Gives the notes column whatever width the other three columns leave. Example: window
            // 900, name 300, hash 250, date 150 gives diff 200, so notes gets 145. Any diff below
            // 55 gives a fixed 100.
            Action resizeHelperBody = delegate ()
            {
                double diff = SFA2MainWindow.ActualWidth
                    - colName.ActualWidth
                    - colHash.ActualWidth
                    - colModDate.ActualWidth;

                colNotes.Width = diff < 55 ? 100 : diff - 55;
            };

            // Columns report many property changes; only a change of ActualWidth recomputes the
            // notes width.
            System.ComponentModel.PropertyChangedEventHandler resizeHelper = delegate (object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                if (e.PropertyName == "ActualWidth")
                {
                    resizeHelperBody();
                }
            };
            ((System.ComponentModel.INotifyPropertyChanged)colName).PropertyChanged += resizeHelper;
            ((System.ComponentModel.INotifyPropertyChanged)colHash).PropertyChanged += resizeHelper;
            ((System.ComponentModel.INotifyPropertyChanged)colModDate).PropertyChanged += resizeHelper;

            // Resizing the window recomputes the width as well, not only resizing a column.
            SizeChanged += delegate (object _, SizeChangedEventArgs ___) { resizeHelperBody(); };

            // Make ctrl + s
            CommandBindings.Add(new CommandBinding(
                _saveCommand,
                delegate (object _, ExecutedRoutedEventArgs __)
                {
                    // Saving is ignored during a load, because IndexBuilder is being replaced and
                    // filled on another thread.
                    if (IsBackgroundTaskRunning())
                    {
                        return;
                    }

                    if (_lstListCollectionView == null)
                    {
                        return;
                    }

                    // Moves focus out of the notes box before the commit. A TextBox Text binding
                    // with the default trigger updates its source only when focus leaves.
                    btnSave.Focus();

                    // Cleared before the commit and restored in the catch, so a failed save leaves
                    // the window still marked as unsaved.
                    _notepadDirty = false;

                    SFA2MainWindow.Title = LanguageUnit.MAINWINDOWTITLE;

                    try
                    {
                        IndexBuilder.CommitIndexContents();
                    }

                    catch (Exception e)
                    {
                        // Marking the notes dirty again keeps the prompts on exit and on directory
                        // switch working after a failed save.
                        _notepadDirty = true;
                        SFA2MainWindow.Title = LanguageUnit.MAINWINDOWTITLE + " *";
                        MessageBox.Show(
                            string.Format(
                                "{0}({1}).",
                                _app.CurrentLanguageUnit.strSaveerror,
                                e.Message
                            ),
                            "Simple File Annotator",
                            MessageBoxButton.OK,
                            MessageBoxImage.Error
                        );
                    }
                },
                delegate (object sender, CanExecuteRoutedEventArgs e)
                {
                    // Keeps btnSave and Ctrl+S disabled until a directory has loaded.
                    if (_lstListCollectionView != null)
                    {
                        e.CanExecute = true;
                    }
                    else
                    {
                        e.CanExecute = false;
                    }
                }
            ));

            // Make ctrl + f 
            CommandBindings.Add(new CommandBinding(
                _focusSearchTextBox,
                delegate (object _, ExecutedRoutedEventArgs __)
                {
                    // Selecting before focusing lets the next keystroke replace the whole query.
                    txtSearch.SelectAll();
                    txtSearch.Focus();
                }
            ));

            _ellFilterGreen = ellFilter2.Fill;
            _ellFilterGrey = ellFilter1.Fill;

            // A stored size outside 6 to 24 falls back to 13. For example, 30 becomes 13, while 24
            // is kept.
            NotesFontSize = Properties.Settings.Default.NotesFontSize;
            if (NotesFontSize < 6 || NotesFontSize > 24)
            {
                NotesFontSize = 13;
            }
        }

        // Parameter: isClosing
        // True: User tried to exit the app
        // False: User tried to switch the directory
        // Returns true if to proceed forward
        // False if to not proceed.
        private bool DiscardNonsavedView(bool isClosing = false)
        {
            // With nothing unsaved it returns true at once. Otherwise Yes discards the edits and
            // lets the caller go on, and No stops it.
            if (_notepadDirty)
            {
                string msg = null;
                if (isClosing)
                {
                    // Only the message text differs between closing and switching. The Yes/No
                    // outcome is handled the same way.
                    msg = _app.CurrentLanguageUnit.strExitnonsaved;
                }
                else
                {
                    msg = _app.CurrentLanguageUnit.strSwitchdirnonsaved;
                }

                var result = MessageBox.Show(
                    msg,
                    "Simple File Annotator",
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Warning
                );

                if (result == MessageBoxResult.Yes)
                {
                    return true;
                }

                else
                {
                    return false;
                }
            }

            return true;
        }

        private bool IsBackgroundTaskRunning()
        {
            // Null before the first load. The continuation that builds the list is a separate
            // task, so this already returns false while that UI work is still queued.
            if (_readingFilesTask == null)
            {
                return false;
            }

            if (!_readingFilesTask.IsCompleted)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the window to its "no directory" state. The constructor calls it, and the
        /// loading task calls it through the Dispatcher when listing or index loading fails.
        /// </summary>
        private void ResetProgramState()
        {
            _diskDirectory = null;
            _indexContents = null;
            IndexBuilder = null;

            _lstListCollectionView = null;

            lstFiles.ItemsSource = null;
            CurrentDirectory = null;
            txtDirectory.Text = null;

            _notepadDirty = false;

            SFA2MainWindow.Title = LanguageUnit.MAINWINDOWTITLE;

            // LoadDirectory hides this element again when a load starts.
            bdLostUsers.Visibility = Visibility.Visible;
        }

        private void LoadDirectory()
        {
            // Each guard returns silently. A missing or nonexistent path, or a load already
            // running, leaves the current view untouched.
            if (string.IsNullOrEmpty(CurrentDirectory))
            {
                return;
            }

            if (IsBackgroundTaskRunning())
            {
                return;
            }

            if (!Directory.Exists(CurrentDirectory))
            {
                return;
            }

            // This point is reached only when no load is running, so the previous task has
            // completed and can be disposed. Task.Dispose throws on a task that has not completed.
            if (_cancellationTokenSourceForLoadingTask != null)
            {
                _cancellationTokenSourceForLoadingTask.Dispose();
            }

            if (_readingFilesTask != null)
            {
                _readingFilesTask.Dispose();
            }

            _cancellationTokenSourceForLoadingTask = new CancellationTokenSource();
            CancellationToken cancelToken = _cancellationTokenSourceForLoadingTask.Token;

            // Fresh objects for each load. The previous instances are dropped, and the old list
            // view is released once the continuation replaces it.
            _diskDirectory = new DiskDirectory(CurrentDirectory);
            _indexContents = new IndexContents(CurrentDirectory);
            IndexBuilder = new IndexBuilder(_diskDirectory, _indexContents, CurrentDirectory);

            SFA2MainWindow.Cursor = Cursors.Wait;

            bdLostUsers.Visibility = Visibility.Hidden;
            // The wait panel stays up until the continuation hides it, on every path the task can
            // take.
            bdWait.Visibility = Visibility.Visible;

            // Runs on the thread pool: list the files, load the existing index, build the index,
            // warn about unhashed files, then remember the folder. Only the reset is marshalled
            // back to the UI thread.
            _readingFilesTask = new Task(() =>
            {
                try
                {
                    _diskDirectory.EnumerateFiles();
                }
                catch (Exception _)
                {
                    // Cancelling before returning is what tells the continuation to skip building
                    // the list. The task itself still ends normally, so the continuation runs
                    // either way.
                    _cancellationTokenSourceForLoadingTask.Cancel();
                    MessageBox.Show(
                        _app.CurrentLanguageUnit.strDirAccessError,
                        "Simple File Annotator",
                        MessageBoxButton.OK,
                        MessageBoxImage.Error
                    );

                    SFA2MainWindow.Dispatcher.Invoke(delegate()
                    {
                        ResetProgramState();
                    });

                    return;
                }

                // Only the Error status aborts the load. Every other status goes on to BuildIndex.
                IndexStatus status = IndexBuilder.TryLoadIndex();

                if (status == IndexStatus.Error)
                {
                    _cancellationTokenSourceForLoadingTask.Cancel();
                    MessageBox.Show(
                        _app.CurrentLanguageUnit.strIndexopenerror,
                        "Simple File Annotator",
                        MessageBoxButton.OK,
                        MessageBoxImage.Error
                    );

                    SFA2MainWindow.Dispatcher.Invoke(delegate ()
                    {
                        ResetProgramState();
                    });

                    return;
                }

                IndexBuilder.BuildIndex();

                // A file whose Hash is still null after building triggers the locked-files
                // warning. The load still completes and the list is shown.
                bool lockedFilesOccurred = _diskDirectory.DiskFiles.Any(f => f.Hash == null);

                if (lockedFilesOccurred)
                {
                    MessageBox.Show(
                        _app.CurrentLanguageUnit.strLockedfiles,
                        "Simple File Annotator",
                        MessageBoxButton.OK,
                        MessageBoxImage.Warning
                    );
                }

                // A fresh load counts as a clean state, so nothing loaded yet is reported as
                // unsaved.
                _notepadDirty = false;

                // Stored only after a successful load. The folder dialog opens at this path next
                // time.
                Properties.Settings.Default.LastFolder = CurrentDirectory;
                Properties.Settings.Default.Save();
            }, cancelToken);

            // Has no continuation options, so it runs after both success and early return. All its
            // work is sent to the UI thread through Dispatcher.Invoke.
            _readingFilesTask.ContinueWith(_ =>
            {
                SFA2MainWindow.Dispatcher.Invoke(delegate ()
                {
                    // The new view starts unsorted, so the arrow from the previous directory's
                    // sort is removed and the static slots are cleared.
                    if (SortAdorner.Instance != null && SortAdorner.InstanceHeader != null)
                    {
                        AdornerLayer.GetAdornerLayer(SortAdorner.InstanceHeader)
                            .Remove(SortAdorner.Instance);

                        SortAdorner.Instance = null;
                        SortAdorner.InstanceHeader = null;
                    }

                    SFA2MainWindow.Cursor = Cursors.Arrow;
                    SFA2MainWindow.Title = LanguageUnit.MAINWINDOWTITLE;

                    bdWait.Visibility = Visibility.Hidden;

                    // Set only by the failure branches of the task, so the list is built only
                    // after a successful load.
                    if (!cancelToken.IsCancellationRequested)
                    {
                        _lstListCollectionView = new ListCollectionView(IndexBuilder.MemoryFiles);
                        lstFiles.ItemsSource = _lstListCollectionView;

                        // Clearing the query drops the old search. When the text actually changes,
                        // txtSearch_TextChanged schedules a filter reset on the new view.
                        txtSearch.Text = "";

                        if (txtDirectory.Text != null)
                        {
                            // Puts the caret at the end so the end of a long path stays in view.
                            txtDirectory.CaretIndex = txtDirectory.Text.Length;
                        }

                        lstFiles.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));

                        // Let's collect the old listlist
                        GC.Collect();
                    }

                });
            });

            // Tasks made with the constructor do not run until started. LoadDirectory returns
            // right away and the UI stays responsive.
            _readingFilesTask.Start();
        }

        private void DirectoryUp()
        {
            if (IsBackgroundTaskRunning())
            {
                return;
            }

            // The unsaved-notes prompt comes after the busy check, so no question is asked when
            // the move would be ignored anyway.
            if (!DiscardNonsavedView())
            {
                return;
            }

            // Returns null or empty at a root such as C:\, so nothing happens there. For example,
            // C:\a\b moves to C:\a.
            string up = Path.GetDirectoryName(CurrentDirectory);

            if (!string.IsNullOrEmpty(up))
            {
                txtDirectory.Text = up;
                LoadDirectory();
            }
        }

        private void OpenBySystem()
        {
            if (IsBackgroundTaskRunning())
            {
                return;
            }

            var item = _lastSelectedItem;
            if (item != null)
            {
                // Entries whose Hash is DIRMD5 are subfolders and are opened inside the app;
                // anything else is passed to the shell, and failures to open are ignored.
                string wannaOpen = Path.Combine(CurrentDirectory, item.Name);

                // Any entry that is not a subfolder goes to the shell. This happens before the
                // discard prompt, so opening a file never asks about unsaved notes.
                if (item.Hash != DiskDirectory.DIRMD5)
                {
                    try
                    {
                        Process.Start(wannaOpen);
                    }
                    catch (Exception _)
                    {

                    }

                    return;
                }

                if (!DiscardNonsavedView())
                {
                    return;
                }

                // The folder may have been removed since the listing. In that case nothing
                // happens.
                if (Directory.Exists(wannaOpen))
                {
                    txtDirectory.Text = wannaOpen;
                    LoadDirectory();
                    return;
                }
            }
        }

        private void SFA2MainWindow_Drop(object sender, DragEventArgs e)
        {
            // Only the first dropped path is used, and anything dropped that is not a file list
            // yields null and is ignored.
            string[] items = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (items == null || items.Length == 0)
            {
                return;
            }

            string dropped = items.First();

            if (Directory.Exists(dropped))
            {
                if (!DiscardNonsavedView())
                {
                    return;
                }

                txtDirectory.Text = dropped;
                LoadDirectory();
                return;
            }

            else if (File.Exists(dropped))
            {
                // A dropped file loads only when it is the index file itself, and then its
                // containing folder is loaded. Any other file is ignored.
                if (Path.GetFileName(dropped) == "!sfaindex.xhtml")
                {
                    if (!DiscardNonsavedView())
                    {
                        return;
                    }

                    txtDirectory.Text = Path.GetDirectoryName(dropped);
                    LoadDirectory();
                    return;
                }
            }
        }

        private void txtDirectory_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (IsBackgroundTaskRunning())
            {
                return;
            }

            if (IndexBuilder == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(IndexBuilder.ActualCurrentDirectory))
            {
                return;
            }

            try
            {
                // Opens the loaded directory in the shell. A failure to start it is ignored.
                Process.Start(IndexBuilder.ActualCurrentDirectory);
            }
            catch (Exception)
            {

            }
        }

        private void SFA2MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Saves the settings as soon as the window is shown, before any directory is loaded.
            Properties.Settings.Default.Save();

            // The adorner layer for the search box is available once the window has loaded, which
            // is why the adorner is added here and not in the constructor.
            var adorner = AdornerLayer.GetAdornerLayer(txtSearch);
            adorner.Add(new SearchBoxAdorner(txtSearch));

            string[] args = Environment.GetCommandLineArgs();

            // Entry 0 is the program itself, so args[1] is the first argument the user passed. It
            // follows the same rules as a drop, with no discard prompt because nothing is loaded
            // yet.
            if (args.Count() > 1)
            {
                if (Directory.Exists(args[1]))
                {
                    txtDirectory.Text = args[1];
                    LoadDirectory();
                    return;
                }
                else if (File.Exists(args[1]))
                {
                    if (Path.GetFileName(args[1]) == "!sfaindex.xhtml")
                    {
                        txtDirectory.Text = Path.GetDirectoryName(args[1]);
                        LoadDirectory();
                        return;
                    }
                }
            }

            // With no usable argument, focus goes to the path box so a path can be typed at once.
            txtDirectory.Focus();
        }

        private void btnSelectDirectory_Click(object sender, RoutedEventArgs e)
        {
            if (IsBackgroundTaskRunning())
            {
                return;
            }

            if (!DiscardNonsavedView())
            {
                return;
            }

            // The WinForms dialog is used for folder picking. It is disposed after use whichever
            // button closed it.
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();

            string lastFolder = Properties.Settings.Default.LastFolder;

            if (!string.IsNullOrEmpty(lastFolder))
            {
                dialog.SelectedPath = lastFolder;
            }

            dialog.Description = _app.CurrentLanguageUnit.strFolderbrowserdescr;
            var ret = dialog.ShowDialog();

            // Cancel leaves the current directory loaded and unchanged.
            if(ret == System.Windows.Forms.DialogResult.OK)
            {
                txtDirectory.Text = dialog.SelectedPath;
                LoadDirectory();
            }

            dialog.Dispose();
        }

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Typing this exact text resets the stored settings to their defaults and saves them.
            // The list is not filtered for it.
            if (txtSearch.Text == "@ResetSettings@")
            {
                Properties.Settings.Default.Reset();
                Properties.Settings.Default.Save();
                return;
            }

            if (_lstListCollectionView == null)
            {
                return;
            }

            if (IsBackgroundTaskRunning())
            {
                return;
            }

            // Debounce body. It sleeps about 700 ms, returns if a newer keystroke cancelled it,
            // and otherwise sets the filter on the UI thread. Typing "ab" quickly cancels the task
            // for "a", so only "ab" is applied.
            Action<CancellationToken, bool, string> filterAction =
                delegate (CancellationToken ct, bool isResetingFilter, string str)
                {

                    if (isResetingFilter)
                    {
                        Thread.Sleep(700);

                        if (ct.IsCancellationRequested)
                        {
                            return;
                        }

                        SFA2MainWindow.Dispatcher.Invoke(delegate ()
                        {
                            _lstListCollectionView.Filter = null;
                        });
                    }
                    else
                    {
                        // The filter is built off the UI thread before the wait, so only assigning
                        // it touches the view.
                        var filter = new FileNameFilter(str);

                        // Short wait just in case user
                        // wrote something.
                        Thread.Sleep(699);

                        if (ct.IsCancellationRequested)
                        {
                            return;
                        }

                        SFA2MainWindow.Dispatcher.Invoke(delegate ()
                        {
                            // The mode is read when the filter is applied, not when the key was
                            // typed. A toggle during the wait affects this filter.
                            switch (_ellState)
                            {
                                case EllState.Contains:
                                    _lstListCollectionView.Filter = filter.FilterFunc;
                                    break;
                                case EllState.NotContains:
                                    _lstListCollectionView.Filter = filter.NegatedFilterFunc;
                                    break;
                                default:
                                    break;
                            }
                        });
                    }
                };


            // A pending task is only cancelled, and it notices after its sleep. A finished one is
            // disposed. Either way the reference is then replaced.
            if (_filterListTask != null)
            {
                if (!_filterListTask.IsCompleted)
                {
                    _cancellationTokenSourceForFilterTask.Cancel();
                }
                else
                {
                    _filterListTask.Dispose();
                }
            }

            // An empty query removes the filter completely rather than matching every name.
            bool isResetingFilter_ = string.IsNullOrEmpty(txtSearch.Text);

            if (_cancellationTokenSourceForFilterTask != null)
            {
                _cancellationTokenSourceForFilterTask.Dispose();
            }
            _cancellationTokenSourceForFilterTask = new CancellationTokenSource();
            CancellationToken token = _cancellationTokenSourceForFilterTask.Token;

            if (isResetingFilter_)
            {
                // The token is also given to the Task constructor, so a task cancelled before it
                // starts never runs its body.
                _filterListTask = new Task(
                    () => filterAction(token, isResetingFilter_, null),
                    token
                );

            }
            else
            {
                // avoid race condition
                string copyOfTxtSearch = string.Copy(txtSearch.Text);

                _filterListTask = new Task(
                    () => filterAction(token, isResetingFilter_, copyOfTxtSearch),
                    token
                );
            }

            _filterListTask.Start();
        }

        private void btnUpDirectory_Click(object sender, RoutedEventArgs e)
        {
            DirectoryUp();
        }

        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Refresh reloads the current directory. Unsaved notes are checked here, and
            // LoadDirectory does its own busy check.
            if (!DiscardNonsavedView())
            {
                return;
            }

            LoadDirectory();
        }

        private void txtDirectory_KeyDown(object sender, KeyEventArgs e)
        {
            if (IsBackgroundTaskRunning())
            {
                return;
            }

            if (e.Key == Key.Return)
            {
                if (!DiscardNonsavedView())
                {
                    return;
                }

                // IndexBuilder is created synchronously inside LoadDirectory, so the box then
                // shows the new builder's directory. If the load returned early, the old builder's
                // path is written back over the typed text.
                LoadDirectory();
                if (IndexBuilder != null)
                {
                    txtDirectory.Text = IndexBuilder.ActualCurrentDirectory;
                }
            }
        }

        private void txtDirectory_LostFocus(object sender, RoutedEventArgs e)
        {
            if (IsBackgroundTaskRunning())
            {
                return;
            }

            // Leaving the box without pressing Enter throws away the typed text and shows the
            // loaded directory again.
            if(IndexBuilder != null)
            {
                txtDirectory.Text = IndexBuilder.ActualCurrentDirectory;
            }
        }

        private void lstFiles_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (IsBackgroundTaskRunning())
            {
                return;
            }

            // Keys reach this preview handler before the focused element sees them. While a note
            // is being edited, Enter and Backspace are left for the text.
            if (!_noteIsBeingEdited)
            {
                if (e.Key == Key.Return)
                {
                    this.OpenBySystem();
                }

                else if (e.Key == Key.Back)
                {
                    DirectoryUp();
                }
            }
        }

        private void txtNotes_GotFocus(object sender, RoutedEventArgs e)
        {
            _noteIsBeingEdited = true;
        }

        private void txtNotes_LostFocus(object sender, RoutedEventArgs e)
        {
            _noteIsBeingEdited = false;
        }

        private void ColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            if (IsBackgroundTaskRunning())
            {
                return;
            }

            GridViewColumnHeader header = sender as GridViewColumnHeader;
            // A Tag of "Name" sorts by name. Any other tag sorts by modification date.
            string field = (string)header.Tag;

            // Not beautiful, but works!
            Action<System.ComponentModel.ListSortDirection> sortFilesList = delegate(System.ComponentModel.ListSortDirection dir) {
                if (field == "Name")
                {
                    _lstListCollectionView.CustomSort = new MemoryFileNameComparer(dir);
                }

                else
                {
                    _lstListCollectionView.CustomSort = new MemoryFileModDateComparer(dir);
                }

                _lstListCollectionView.Refresh();
            };

            if (header != null && _lstListCollectionView != null)
            {
                // No arrow yet means no sort is active. The date column starts newest first, and
                // other columns start ascending.
                if (SortAdorner.Instance == null)
                {
                    if (field == "ModDate")
                    {
                        sortFilesList(System.ComponentModel.ListSortDirection.Descending);

                        SortAdorner.Instance = new SortAdorner(
                            header,
                            System.ComponentModel.ListSortDirection.Descending
                        );
                    }

                    else
                    {
                        sortFilesList(System.ComponentModel.ListSortDirection.Ascending);

                        SortAdorner.Instance = new SortAdorner(
                            header,
                            System.ComponentModel.ListSortDirection.Ascending
                        );
                    }
                }

                else
                {
                    // The old sort and its arrow are removed before the new state is chosen.
                    _lstListCollectionView.CustomSort = null;

                    AdornerLayer.GetAdornerLayer(SortAdorner.InstanceHeader)
                            .Remove(SortAdorner.Instance);

                    // A different header starts fresh with its default direction. Clicking the
                    // same header flips the direction. Example: Name gives ascending, Name again
                    // gives descending, then ModDate gives descending.
                    if (SortAdorner.InstanceHeader != header)
                    {
                        if (field == "ModDate")
                        {
                            sortFilesList(System.ComponentModel.ListSortDirection.Descending);

                            SortAdorner.Instance = new SortAdorner(
                                header,
                                System.ComponentModel.ListSortDirection.Descending
                            );
                        }

                        else
                        {
                            sortFilesList(System.ComponentModel.ListSortDirection.Ascending);

                            SortAdorner.Instance = new SortAdorner(
                                header,
                                System.ComponentModel.ListSortDirection.Ascending
                            );
                        }
                    }

                    else if (SortAdorner.Instance.Direction
                        == System.ComponentModel.ListSortDirection.Ascending)
                    {
                        SortAdorner.Instance = new SortAdorner(
                            header,
                            System.ComponentModel.ListSortDirection.Descending
                            );

                        sortFilesList(System.ComponentModel.ListSortDirection.Descending);
                    }

                    else
                    {
                        SortAdorner.Instance = new SortAdorner(
                            header,
                            System.ComponentModel.ListSortDirection.Ascending
                            );

                        sortFilesList(System.ComponentModel.ListSortDirection.Ascending);
                    }
                }

                // Every path above leaves a new arrow in SortAdorner.Instance, and it is attached
                // to the header that was clicked.
                AdornerLayer.GetAdornerLayer(header).Add(SortAdorner.Instance);

                // Set only now, so the branches above compared the click with the header that the
                // old arrow stood on.
                SortAdorner.InstanceHeader = header;
            }
        }

        private void txtNotes_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Any change to a note marks the window unsaved until Ctrl+S or a reload.
            _notepadDirty = true;

            SFA2MainWindow.Title = LanguageUnit.MAINWINDOWTITLE + " *";
        }

        private void SFA2MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (IsBackgroundTaskRunning())
            {
                // Closing is refused while a load runs, and no prompt is shown.
                e.Cancel = true;
                return;
            }

            // Passing true picks the exit wording of the unsaved-notes prompt.
            if (!DiscardNonsavedView(true))
            {
                e.Cancel = true;
                return;
            }

            e.Cancel = false;
        }

        private void tblFileName_MouseDown(object sender, MouseButtonEventArgs e)
            {
            if (IsBackgroundTaskRunning())
            {
                return;
            }

            // Counts of 2 and above both open the file, so a triple click opens it too.
            if (e.ClickCount >= 2)
            {
                this.OpenBySystem();
            }
        }

        private void tblAbout_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (IsBackgroundTaskRunning())
            {
                return;
            }

            // Shown modally, which blocks the main window until it closes.
            var aboutWindow = new AboutWindow();
            aboutWindow.ShowDialog();
        }

        private void lviSelected(object sender, RoutedEventArgs e)
        {
            // The sender is the list row, and its Content is the file entry bound to it.
            _lastSelectedItem = (MemoryFile)((ListViewItem)sender).Content;
        }

        private void txtNotes_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var textBox = (TextBox)sender;
            textBox.SelectAll();
        }

        private void txtSearch_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            txtSearch.SelectAll();
        }

        private void btnSwitchFilterMode_Click(object sender, RoutedEventArgs e)
        {

            // In NotContains the outer two ellipses are green and the middle one grey. Contains
            // shows the reverse.
            if (_ellState == EllState.Contains)
            {
                ellFilter1.Fill = _ellFilterGreen;
                ellFilter2.Fill = _ellFilterGrey;
                ellFilter3.Fill = _ellFilterGreen;

                _ellState = EllState.NotContains;
            }
            else if (_ellState == EllState.NotContains)
            {
                ellFilter1.Fill = _ellFilterGrey;
                ellFilter2.Fill = _ellFilterGreen;
                ellFilter3.Fill = _ellFilterGrey;

                _ellState = EllState.Contains;
            }

            // Runs the search handler again, which ignores its arguments, so the current query is
            // reapplied under the new mode. An empty query just resets the filter.
            txtSearch_TextChanged(null, null);
        }

        private void txtNotes_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Only Ctrl+wheel zooms the notes. A plain wheel is left to scroll normally.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                TextBox txtBox = sender as TextBox;

                if (txtBox == null)
                {
                    return;
                }

                double newFontSize = NotesFontSize;

                // Each wheel event changes the size by one point, whatever its Delta. Example: 24
                // plus an upward turn gives 25, which is clamped back to 24.
                if(e.Delta > 0)
                {
                    newFontSize++;
                    if (newFontSize > 24)
                    {
                        newFontSize = 24;
                    }
                }

                else
                {
                    newFontSize--;
                    if (newFontSize < 6)
                    {
                        newFontSize = 6;
                    }
                }

                NotesFontSize = newFontSize;
                Properties.Settings.Default.NotesFontSize = newFontSize;
                Properties.Settings.Default.Save();

                // NotesFontSize raises no change notification. Refreshing the view regenerates its
                // rows, which is how the new size is picked up.
                _lstListCollectionView.Refresh();

                // Handled stops the same wheel event from also scrolling.
                e.Handled = true;
            }
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (_lstListCollectionView == null)
            {
                return;
            }

            if (IsBackgroundTaskRunning())
            {
                return;
            }

            

            int itemsCount = 0;
            if (lstFiles.Items != null)
            {
                // Items lists what the view shows after filtering, so the count and the deletion
                // cover only the entries currently visible.
                itemsCount =lstFiles.Items.Count;
            }

            else
            {
                return;
            }

            int i;
            MessageBoxResult result;

            // The question is asked twice, and No on either one cancels the whole deletion.
            for (i = 0; i < 2; i++)
            {
                result = MessageBox.Show(
                _app.CurrentLanguageUnit.strDelete_p1 + itemsCount.ToString() + _app.CurrentLanguageUnit.strDelete_p2,
                "Simple File Annotator",
                MessageBoxButton.YesNo,
                MessageBoxImage.Question
                );

                if (result == MessageBoxResult.No)
                {
                    return;
                }
            }

            bool errorHappend = false;
            string pathTemp;

            foreach (var item in lstFiles.Items)
            {
                // Each name is resolved against the loaded directory, not against the text
                // currently in the path box.
                pathTemp = Path.Combine(
                    IndexBuilder.ActualCurrentDirectory,
                    ((MemoryFile)item).Name);

                // Folders are removed with all their contents. A folder that fails is noted and
                // the loop moves on to the next entry.
                if (Directory.Exists(pathTemp))
                {
                    try
                    {
                        Directory.Delete(pathTemp, true);
                        continue;
                    }

                    catch (Exception _)
                    {
                        if(!errorHappend)
                        {
                            errorHappend = true;
                        }
                        continue;
                    }
                }

                
                    try
                    {
                        // File.Delete raises nothing for a file that no longer exists, so an entry
                        // already gone from disk counts as success.
                        File.Delete(pathTemp);
                    }

                    catch (Exception _)
                    {
                        if (!errorHappend)
                        {
                            errorHappend = true;
                        }
                    }
                
            }

            // One warning covers all failures, however many entries failed.
            if (errorHappend)
            {
                MessageBox.Show(
                _app.CurrentLanguageUnit.strDeleteErrors,
                "Simple File Annotator",
                MessageBoxButton.OK,
                MessageBoxImage.Warning
                );
            }

            // The list is not changed here. Deleted entries stay visible until the directory is
            // loaded again.
            MessageBox.Show(
                _app.CurrentLanguageUnit.strDeleteConsiderReload,
                "Simple File Annotator",
                MessageBoxButton.OK,
                MessageBoxImage.Information
            );
        }
    }
}
