/*
 * Windows Forms main window that opens .NET PE files, shows each one as a root node in a tree, and
 * shows the selected node's contents in a grid with detail panes below it. Files are read on a
 * background worker that reports a placeholder "running" node and then the finished node, and both
 * go into the tree on the UI thread. Selecting a node rebuilds the grid, either directly or
 * through a second worker that sends columns first and then rows in batches of 500. Entering a
 * grid cell fills the position, size, raw-data and reference boxes. _fileList and _selectedFile
 * are the state shared by these paths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using FenroVik.CliPe;
using FenroVik.CliPeViewer.Properties;

namespace FenroVik.CliPeViewer
{
    partial class MainWindow : Form, ITreeNodeImageProvider
    {
        private delegate void ReadPeFileFinishedCallback(string filename, TreeNode node, bool selected);
        private delegate void SetReadingFileStatusCallback(string message);

        /// <summary>
        /// Created in the constructor with this window passed in as its image provider; it is
        /// called on the tree worker's thread to create both the running node and the finished file
        /// node.
        /// </summary>
        private TreeNodeBuilder _treeNodeBuilder;
        /// <summary>
        /// Used on the UI thread for direct grid builds and resizing, and on the grid worker's
        /// thread to build columns and rows.
        /// </summary>
        private DataGridViewBuilder _dataGridViewBuilder;
        /// <summary>
        /// Maps each open file name to its current root node and is the only record of which files
        /// are open. Keys are unique, so reading an already open file replaces its node instead of
        /// adding another one. FindNodeFileName searches this map by node to get a file name back.
        /// </summary>
        private Dictionary<string, TreeNode> _fileList = new Dictionary<string, TreeNode>();

        private MenuStrip _menuStrip;
        private ToolStripMenuItem _menuFile;
        private ToolStripMenuItem _menuFileOpen;
        private ToolStripSeparator _menuFileSp0;
        private ToolStripMenuItem _menuFileRefresh;
        private ToolStripSeparator _menuFileSp1;
        private ToolStripMenuItem _menuFileExit;
        private StatusStrip _statusStrip;
        private SplitContainer _mainSplitContainer;
        private SplitContainer _rightSplitContainer;
        private TreeView _fileContentTreeView;
        private ToolStrip _toolStrip;
        private ToolStripButton _btnFileOpen;
        private ToolStripButton _btnFileRefresh;
        /// <summary>
        /// The file that was selected when a read started. After each progress report the tree
        /// selection is set back to that file's current root node, so a reload keeps the selection
        /// on the same file even though its node object is replaced.
        /// </summary>
        private string _selectedFile = null;
        private ToolStripMenuItem _menuFileClose;
        private OpenFileDialog _openFileDialog;
        private ToolStripMenuItem _menuFileRefreshAll;
        private ContextMenuStrip _menuFileContext;
        private ToolStripMenuItem _menuFileContextRefresh;
        private ToolStripSeparator _menuFileContextSp0;
        private ToolStripMenuItem _menuFileContextClose;
        private SplitContainer _fieldSplitContainer;
        private Label _rawDataLabel;
        private Label _sizeLabel;
        private TextBox _sizeTextBox;
        private TextBox _filePositionTextBox;
        private Label _filePositionLabel;
        private TextBox _rawDataTextBox;
        private ToolStripStatusLabel _statusLabel;
        private BackgroundWorker _treeNodeWorker;
        private ToolStripProgressBar _progressBar;
        private BackgroundWorker _dataGridViewWorker;
        private DataGridView _fileStructureGrid;
        private ToolStripSeparator _toolStripSp0;
        private ToolStripButton _btnFormatGrid;
        private SplitContainer _referenceSplitContainer;
        private TextBox _fileStructureReferenceTextBox;
        private Label _fileStructureReferenceLabel;

        /// <summary>
        /// Windows Forms and common dialogs such as OpenFileDialog need a single-threaded
        /// apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow());
        }

        public MainWindow()
        {
            // Must run first: the following lines and UpdateMenuStatus use the tree view, menu and
            // worker fields that InitializeComponent creates.
            InitializeComponent();      

            _treeNodeBuilder = new TreeNodeBuilder(this);
            // The builder receives this window through its ITreeNodeImageProvider interface, and
            // the tree's image list comes from that builder.
            _fileContentTreeView.ImageList = _treeNodeBuilder.GetImageList();

            _dataGridViewBuilder = new DataGridViewBuilder();

            // Sets the starting enabled states: with no files open and no node selected, Refresh,
            // Refresh All, Close and Format grid are disabled.
            UpdateMenuStatus();
        }

        /// <summary>
        /// UserState payload for tree worker progress reports. IsFinished false marks the
        /// placeholder running node and true the finished file node; both carry the file name the
        /// node belongs to.
        /// </summary>
        class TreeNodeWorkerStatus
        {
            private string _fileName;
            private bool _finished;
            private TreeNode _treeNode;

            public string FileName
            {
                get { return _fileName; }
                set { _fileName = value; }
            }

            public bool IsFinished
            {
                get { return _finished; }
                set { _finished = value; }
            }

            public TreeNode TreeNode
            {
                get { return _treeNode; }
                set { _treeNode = value; }
            }
        }

        /// <summary>
        /// UserState payload for grid worker progress reports. AddColumns carries name/header pairs
        /// and is sent once, before any rows; AddRows carries a batch of at most 500 rows that were
        /// built off the UI thread.
        /// </summary>
        class DataGridViewWorkerStatus
        {
            public enum EventType { AddColumns, AddRows }

            private EventType _event;
            private Dictionary<string, string> _columns;
            private DataGridViewRow[] _rows;

            public EventType Event
            {
                get { return _event; }
                set { _event = value; }
            }

            public Dictionary<string, string> Columns
            {
                get { return _columns; }
                set { _columns = value; }
            }

            public DataGridViewRow[] Rows
            {
                get { return _rows; }
                set { _rows = value; }
            }
        }
   
        /// <summary>
        /// Only shows the dialog. Reading begins in OnOpeningFiles, the FileOk handler, which runs
        /// only when the user confirms a selection.
        /// </summary>
        private void OnFileOpen(object sender, EventArgs e)
        {
            _openFileDialog.ShowDialog();
        }

        private void OnFileRefresh(object sender, EventArgs e)
        {
            if (_fileContentTreeView.SelectedNode != null)
            {
                // Any node in a file's subtree maps back to that file through its root node, so
                // Refresh on a child node reloads the whole file.
                String[] filenames = { FindNodeFileName(_fileContentTreeView.SelectedNode) };
                ReadPeFileAsync(filenames);
            }
        }

        private void OnFileRefreshAll(object sender, EventArgs e)
        {
            // Copying the keys gives the worker a fixed array; the dictionary itself changes on
            // the UI thread as the new nodes arrive.
            string[] filenames = new string[_fileList.Count];
            _fileList.Keys.CopyTo(filenames, 0);
            ReadPeFileAsync(filenames);
        }

        private void OnFileClose(object sender, EventArgs e)
        {
            // Closes the file that owns the selected node, whichever level of its tree is
            // selected.
            if (_fileContentTreeView.SelectedNode != null)
                ClosePeFile(FindNodeFileName(_fileContentTreeView.SelectedNode));
        }

        private void OnFileExit(object sender, EventArgs e)
        {
            Close();
        }

        private void OnFormatGrid(object sender, EventArgs e)
        {
            _dataGridViewBuilder.AutoResizeDataGridView(_fileStructureGrid);
        }

        private void OnOpeningFiles(object sender, CancelEventArgs e)
        {
            try
            {
                // Only starting the worker is covered here; exceptions thrown later on the worker
                // thread go to RunWorkerCompleted, not to this catch.
                ReadPeFileAsync(_openFileDialog.FileNames);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void OnAfterFileNodeSelected(object sender, TreeViewEventArgs e)
        {
            // Menu state is refreshed first for the new selection; the node's Tag then decides
            // which kind of grid DisplayDataGrid builds.
            UpdateMenuStatus();
            DisplayDataGrid(e.Node.Tag);
        }

        private void OnFileNodeMouseDown(object sender, MouseEventArgs e)
        {
            // Selects the node under the cursor for any mouse button, so a right-click opens the
            // context menu on the clicked node. A click on empty space gets null and clears the
            // selection, which disables Refresh and Close.
            TreeNode nodeAt = _fileContentTreeView.GetNodeAt(e.Location);
            _fileContentTreeView.SelectedNode = nodeAt;
            UpdateMenuStatus();
        }

        private void OnGridViewCellEnter(object sender, DataGridViewCellEventArgs e)
        {
            IField field = ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Tag as IField;
            DisplayFieldInfo(field);
        }

        private void OnTreeNodeWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. Nodes are only built here; they are added to the tree in
            // the ProgressChanged handler on the UI thread.
            String[] filenames = (String[])e.Argument;
            BackgroundWorker worker = (BackgroundWorker)sender;

            int progress = 0;

            for (int i = 0; i < filenames.Length; i++)
            {
                // Create a running node for given file.
                TreeNode runningNode = _treeNodeBuilder.CreateRunningNode(filenames[i]);
                // Notify the main thread that a running node is created.
                TreeNodeWorkerStatus nodeCreatedState = new TreeNodeWorkerStatus();
                nodeCreatedState.FileName = filenames[i];
                nodeCreatedState.IsFinished = false;
                nodeCreatedState.TreeNode = runningNode;
                // The running-node report repeats the previous file's percentage, so the bar
                // advances only when a file is finished.
                worker.ReportProgress(progress, nodeCreatedState);

                // Do processing stuff...
                TreeNode peFileNode = _treeNodeBuilder.BuildPeFileNode(filenames[i]);
                // The context menu is attached to the finished root node, not to the running
                // placeholder.
                peFileNode.ContextMenuStrip = _menuFileContext;

                TreeNodeWorkerStatus nodeFinishedState = new TreeNodeWorkerStatus();
                nodeFinishedState.FileName = filenames[i];
                nodeFinishedState.IsFinished = true;
                nodeFinishedState.TreeNode = peFileNode;
                // Integer percentage after each file: with 3 files the reports are 33, 66 and 100.
                progress = (i + 1) * 100 / filenames.Length;
                worker.ReportProgress(progress, nodeFinishedState);
            }
        }

        private void OnTreeNodeWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. Each file arrives twice, first as the running node and then
            // as the built node, and SetPeFileNode puts the second at the same index as the first.
            TreeNodeWorkerStatus workerStatus = (TreeNodeWorkerStatus)e.UserState;
            
            // Status text is set only for running nodes and is cleared when the worker completes.
            if (!workerStatus.IsFinished)
                SetStatus(String.Format("正在读取 {0}", workerStatus.FileName));

            SetPeFileNode(workerStatus.FileName, workerStatus.TreeNode);

            // The node at _selectedFile may just have been replaced by a new object. Assigning it
            // raises AfterSelect, so the grid is rebuilt for the new node.
            if (_selectedFile != null)
                _fileContentTreeView.SelectedNode = _fileList[_selectedFile];

            _progressBar.Value = e.ProgressPercentage;
        }

        private void OnTreeNodeWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SetStatus("");
            _progressBar.Visible = false;
            UpdateMenuStatus();
        }

        private void OnDataGridViewWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            var worker = (BackgroundWorker)sender;
            // The collection tag that DisplayDataGrid passes to RunWorkerAsync.
            var fileStructureList = (ICollection<FileStructure>)e.Argument;

            var fileStructureEnumerator = fileStructureList.GetEnumerator();
            // For an empty collection nothing is reported, so the grid stays cleared with no
            // columns; the completion handler still runs.
            if (!fileStructureEnumerator.MoveNext())
                return;

            // Place a columns-adding event to notify ProgressChanged event handler.
            Dictionary<string, string> columns = _dataGridViewBuilder.BuildFileStructureColumns(fileStructureEnumerator.Current);
            DataGridViewWorkerStatus workerStatus = new DataGridViewWorkerStatus();
            workerStatus.Event = DataGridViewWorkerStatus.EventType.AddColumns;
            workerStatus.Columns = columns;
            worker.ReportProgress(0, workerStatus);

        
            int progress = 0;         // % progress
            // Offsets are relative to the first item: items at positions 0x200 and 0x210 get
            // offsets 0 and 0x10.
            int basePosition = ((IFileContent)fileStructureEnumerator.Current).Position;
            // Ids start at 1 when the first item is a GuidStreamItem or TableItemStructure and at
            // 0 otherwise.
            int baseIndex = (fileStructureEnumerator.Current is GuidStreamItem ||
                fileStructureEnumerator.Current is TableItemStructure) ? 1 : 0;
            int index = 0;
            // Rows are buffered so that the UI thread adds each batch of 500 with one AddRange
            // call instead of one call per row.
            var dataGridViewRows = new DataGridViewRow[500];

            int count = 0;
            int written = 0;
            do
            {
                // Checked before each row. Setting e.Cancel makes the completion handler see
                // Cancelled and skip auto-resizing; DisplayDataGrid clears the grid afterwards.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                int id = baseIndex + index;
                int offset = ((IFileContent)fileStructureEnumerator.Current).Position - basePosition;
                DataGridViewRow row = _dataGridViewBuilder.BuildFileStructureRow(id, offset, fileStructureEnumerator.Current);
                dataGridViewRows[count] = row;
                // notifies progress
                progress = (index + 1) * 100 / fileStructureList.Count;
                index++;

                // 500 rows cached
                if (++count == 500)
                {
                    // clear the cache
                    count = 0;

                    workerStatus = new DataGridViewWorkerStatus();
                    workerStatus.Event = DataGridViewWorkerStatus.EventType.AddRows;
                    // The batch is copied into a new array because ReportProgress delivers it to
                    // the UI thread later, while this buffer is refilled by the next rows.
                    workerStatus.Rows = new DataGridViewRow[500];
                    Array.Copy(dataGridViewRows, workerStatus.Rows, 500);
                    worker.ReportProgress(progress, workerStatus);

                    written += 500;
                }
            } while (fileStructureEnumerator.MoveNext());

            // With 1200 items, written is 1000 and rest is 200, taken from the first 200 buffer
            // slots. When the count is an exact multiple of 500, nothing is left and no further
            // report is sent.
            if (written < fileStructureList.Count)
            {
                // notifies rest of rows
                var rest = fileStructureList.Count - written;
                workerStatus = new DataGridViewWorkerStatus();
                workerStatus.Event = DataGridViewWorkerStatus.EventType.AddRows;
                workerStatus.Rows = new DataGridViewRow[rest];
                Array.Copy(dataGridViewRows, workerStatus.Rows, rest);
                worker.ReportProgress(progress, workerStatus);
            }
        }

        private void OnDataGridViewWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            DataGridViewWorkerStatus workerStatus = (DataGridViewWorkerStatus)e.UserState;

            if (workerStatus.Event == DataGridViewWorkerStatus.EventType.AddColumns)
            {
                // Each key is used as the column name and each value as the header text.
                foreach (KeyValuePair<string, string> column in workerStatus.Columns)
                    _fileStructureGrid.Columns.Add(column.Key, column.Value);
            }
            else if (workerStatus.Event == DataGridViewWorkerStatus.EventType.AddRows)
            {
                _fileStructureGrid.Rows.AddRange(workerStatus.Rows);
            }

            _progressBar.Value = e.ProgressPercentage;
        }

        private void OnDataGridViewWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after the rows are added; auto-resizing is skipped when a
            // newer selection cancelled the build.
            _progressBar.Visible = false;
            SetStatus("");

            if (!e.Cancelled)
            {
                _dataGridViewBuilder.AutoResizeDataGridView(_fileStructureGrid);
            }

            UpdateMenuStatus();
        }

        private void OnFileStructureGridCellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A cell's Tag may be an IField, an IFileStructureReference, both or neither; each
            // Display method clears its own area when given null.
            DataGridViewCell cell = _fileStructureGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            DisplayFieldInfo(cell.Tag as IField);
            DisplayReference(cell.Tag as IFileStructureReference);
        }

        private void OnFileStructureGridContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // Only cells tagged with a MethodRvaField react to a click; header clicks have
            // negative indices and return earlier.
            MethodRvaField rvaField = _fileStructureGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag as MethodRvaField;
            if (rvaField == null)
                return;

            // With no node selected there is no file node, and the click shows nothing.
            TreeNode fileNode = FindRootNode(_fileContentTreeView.SelectedNode);
            PeFileNodeTag nodeTag = (fileNode != null) ? fileNode.Tag as PeFileNodeTag : null;
            if (nodeTag == null)
                return;

            // The file tag only gates this step; the message shows the field's value.
            MessageBox.Show(rvaField.Value.ToString());
        }

        /// <summary>
        /// Maps an image key to a resource image; any key not listed falls back to the folder
        /// image.
        /// </summary>
        Image ITreeNodeImageProvider.GetImage(string key)
        {
            switch (key)
            {
                case "UnknownFileType":
                    return Resources.UnknownFileTypeImage;
                case "ExeFileType":
                    return Resources.ExeFileTypeImage;
                case "DllFileType":
                    return Resources.DllFileTypeImage;
                case "NetModuleFileType":
                    return Resources.NetModuleFileTypeImage;
                case "FileHeader":
                    return Resources.FileHeaderImage;
                case "Metadata":
                    return Resources.MetadataImage;
                case "Running":
                    return Resources.RunningImage;
                case "Error":
                    return Resources.ErrorImage;
                default:
                    return Resources.FolderImage;
            }
        }

        /// <summary>
        /// Recomputes enabled states from the open-file count, the selection and whether each
        /// worker is busy. It is called after every change to those. Format grid needs a selected
        /// node that has a Tag and an idle grid worker.
        /// </summary>
        private void UpdateMenuStatus()
        {
            bool noFilesOpened = (_fileList.Count == 0);
            bool nodeSelected = (_fileContentTreeView.SelectedNode != null);
            bool rawNodeSelected = (nodeSelected && _fileContentTreeView.SelectedNode.Tag != null);
            bool isWorkerBusy = _treeNodeWorker.IsBusy;
            bool isGridWorkerBusy = _dataGridViewWorker.IsBusy;

            // menus
            _menuFileOpen.Enabled = !isWorkerBusy;
            
            // buttons
            _btnFileOpen.Enabled = !isWorkerBusy;

            // menus
            _menuFileRefresh.Enabled = !noFilesOpened && nodeSelected && !isWorkerBusy;
            
            // buttons
            _btnFileRefresh.Enabled = !noFilesOpened && nodeSelected && !isWorkerBusy;

            // menus
            _menuFileRefreshAll.Enabled = !noFilesOpened && !isWorkerBusy;

            // menus
            _menuFileClose.Enabled = !noFilesOpened && nodeSelected && !isWorkerBusy;

            // buttons
            _btnFormatGrid.Enabled = rawNodeSelected && !isGridWorkerBusy;
        }

        /// <summary>
        /// Follows Parent links up to the top-level node; null in gives null out.
        /// </summary>
        private TreeNode FindRootNode(TreeNode node)
        {
            if (node == null)
                return null;
            else if (node.Parent == null)
                return node;
            else
                return FindRootNode(node.Parent);
        }

        /// <summary>
        /// Searches _fileList by node reference and returns null when the node is null or its root
        /// is not in the map.
        /// </summary>
        private string FindNodeFileName(TreeNode node)
        {
            TreeNode rootNode = FindRootNode(node);
            foreach (KeyValuePair<string, TreeNode> pair in _fileList)
                if (pair.Value == rootNode)
                    return pair.Key;
            return null;
        }

        /// <summary>
        /// Replacing keeps the file's place: a file at index 2 of 4 is removed and the new node is
        /// inserted at index 2.
        /// </summary>
        private void SetPeFileNode(string filename, TreeNode newNode)
        {
            if (_fileList.ContainsKey(filename))
            {
                // reloads file and maintains the file node position
                TreeNode oldNode = _fileList[filename];
                int index = oldNode.Index;
                _fileContentTreeView.Nodes.Remove(oldNode);
                _fileContentTreeView.Nodes.Insert(index, newNode);
                _fileList[filename] = newNode;
            }
            else
            {
                // appends file node
                _fileList.Add(filename, newNode);
                _fileContentTreeView.Nodes.Add(newNode);
            }

            UpdateMenuStatus();
        }

        private void SetStatus(string message)
        {
            if (String.IsNullOrEmpty(message))
            {
                _statusLabel.Text = "";
            }
            else
            {
                _statusLabel.Text = message;
            }
        }

        private void ReadPeFileAsync(String[] filenames)
        {
            // A null or empty list does nothing, for example when the dialog returns no names.
            if (filenames == null || filenames.Length == 0)
                return;

            // While the tree worker is busy the request is dropped without notice;
            // UpdateMenuStatus disables Open and Refresh for that time.
            if (!_treeNodeWorker.IsBusy)
            {
                _progressBar.Value = 0;
                _progressBar.Visible = true;
                // Recorded before any node is replaced, so the selection can be restored by file
                // name afterwards.
                _selectedFile = FindNodeFileName(_fileContentTreeView.SelectedNode);
                _treeNodeWorker.RunWorkerAsync(filenames);
                UpdateMenuStatus();
            }
        }

        private void ClosePeFile(string filename)
        {
            // Removes the node from both the tree and _fileList so the two stay in step.
            TreeNode node = _fileList[filename];
            _fileContentTreeView.Nodes.Remove(node);
            _fileList.Remove(filename);
            UpdateMenuStatus();
        }

        private void DisplayFieldInfo(IField field)
        {
            if (field != null)
            {
                // Shows hex and decimal: position 512 shows as "0x00000200 (512)".
                _filePositionTextBox.Text = String.Format("0x{0:X8} ({0})", (uint)field.Position);
                _sizeTextBox.Text = String.Format("0x{0:X8} ({0})", (uint)field.Size);
                // BitConverter.ToString gives hex pairs joined by dashes: bytes 0x4D, 0x5A show as
                // "4D-5A".
                _rawDataTextBox.Text = BitConverter.ToString(field.RawData);
            }
            else
            {
                _filePositionTextBox.Text = null;
                _sizeTextBox.Text = null;
                _rawDataTextBox.Text = null;
            }
        }

        private void DisplayReference(IFileStructureReference reference)
        {
            // The reference is resolved against the PE image stored in the tag of the selected
            // node's root.
            TreeNode fileNode = FindRootNode(_fileContentTreeView.SelectedNode);
            PeFileNodeTag nodeTag = (fileNode != null) ? fileNode.Tag as PeFileNodeTag : null;
            // With no node selected there is no image to resolve the reference in, so it is left blank.
            if (reference != null && nodeTag != null)
            {
                // A reference that resolves to null shows as "<NULL>".
                FileStructure fs = reference.GetReferencedStructure(nodeTag.PeImage);
                _fileStructureReferenceTextBox.Text = (fs != null) ?
                    fs.GetDetailString(nodeTag.PeImage) : "<NULL>";
            }
            else
            {
                _fileStructureReferenceTextBox.Clear();
            }
        }

        private void ClearFieldInfo()
        {
            _filePositionTextBox.Text = null;
            _sizeTextBox.Text = null;
            _rawDataTextBox.Text = null;
        }

        private void DisplayDataGrid(object tag)
        {
            // IsBusy is cleared only when RunWorkerCompleted runs on the UI thread, so a plain
            // wait would never end. DoEvents pumps messages until then, which also lets late row
            // batches arrive before ClearGrid runs instead of after it.
            if (_dataGridViewWorker.IsBusy)
            {
                _dataGridViewWorker.CancelAsync();
                while (_dataGridViewWorker.IsBusy)
                    Application.DoEvents();
            }
            _dataGridViewBuilder.ClearGrid(_fileStructureGrid);

            // A file tag or a single structure is built right away; a collection goes to the
            // worker; any other tag, null included, leaves the grid empty.
            if (tag is PeFileNodeTag)
                _dataGridViewBuilder.BuildFileInfoGrid(_fileStructureGrid, (PeFileNodeTag)tag);
            else if (tag is FileStructure)
                _dataGridViewBuilder.BuildPeFileStructureGrid(_fileStructureGrid, (FileStructure)tag);
            else if (tag is ICollection<FileStructure>)
            {
                _progressBar.Value = 0;
                _progressBar.Visible = true;
                _dataGridViewWorker.RunWorkerAsync(tag);
            }
        }
    }
}
