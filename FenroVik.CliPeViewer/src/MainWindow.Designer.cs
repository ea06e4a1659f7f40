namespace FenroVik.CliPeViewer
{
    partial class MainWindow
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this._menuStrip = new System.Windows.Forms.MenuStrip();
            this._menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this._menuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this._menuFileSp0 = new System.Windows.Forms.ToolStripSeparator();
            this._menuFileRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this._menuFileRefreshAll = new System.Windows.Forms.ToolStripMenuItem();
            this._menuFileClose = new System.Windows.Forms.ToolStripMenuItem();
            this._menuFileSp1 = new System.Windows.Forms.ToolStripSeparator();
            this._menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this._statusStrip = new System.Windows.Forms.StatusStrip();
            this._statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this._progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this._mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this._fileContentTreeView = new System.Windows.Forms.TreeView();
            this._rightSplitContainer = new System.Windows.Forms.SplitContainer();
            this._fileStructureGrid = new System.Windows.Forms.DataGridView();
            this._fieldSplitContainer = new System.Windows.Forms.SplitContainer();
            this._rawDataLabel = new System.Windows.Forms.Label();
            this._sizeLabel = new System.Windows.Forms.Label();
            this._rawDataTextBox = new System.Windows.Forms.TextBox();
            this._sizeTextBox = new System.Windows.Forms.TextBox();
            this._filePositionTextBox = new System.Windows.Forms.TextBox();
            this._filePositionLabel = new System.Windows.Forms.Label();
            this._referenceSplitContainer = new System.Windows.Forms.SplitContainer();
            this._fileStructureReferenceTextBox = new System.Windows.Forms.TextBox();
            this._fileStructureReferenceLabel = new System.Windows.Forms.Label();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._btnFileOpen = new System.Windows.Forms.ToolStripButton();
            this._btnFileRefresh = new System.Windows.Forms.ToolStripButton();
            this._toolStripSp0 = new System.Windows.Forms.ToolStripSeparator();
            this._btnFormatGrid = new System.Windows.Forms.ToolStripButton();
            this._openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this._menuFileContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._menuFileContextRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this._menuFileContextSp0 = new System.Windows.Forms.ToolStripSeparator();
            this._menuFileContextClose = new System.Windows.Forms.ToolStripMenuItem();
            this._treeNodeWorker = new System.ComponentModel.BackgroundWorker();
            this._dataGridViewWorker = new System.ComponentModel.BackgroundWorker();
            this._menuStrip.SuspendLayout();
            this._statusStrip.SuspendLayout();
            this._mainSplitContainer.Panel1.SuspendLayout();
            this._mainSplitContainer.Panel2.SuspendLayout();
            this._mainSplitContainer.SuspendLayout();
            this._rightSplitContainer.Panel1.SuspendLayout();
            this._rightSplitContainer.Panel2.SuspendLayout();
            this._rightSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._fileStructureGrid)).BeginInit();
            this._fieldSplitContainer.Panel1.SuspendLayout();
            this._fieldSplitContainer.Panel2.SuspendLayout();
            this._fieldSplitContainer.SuspendLayout();
            this._referenceSplitContainer.Panel1.SuspendLayout();
            this._referenceSplitContainer.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this._menuFileContext.SuspendLayout();
            this.SuspendLayout();
            // 
            // _menuStrip
            // 
            this._menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuFile});
            this._menuStrip.Location = new System.Drawing.Point(0, 0);
            this._menuStrip.Name = "_menuStrip";
            this._menuStrip.Size = new System.Drawing.Size(753, 24);
            this._menuStrip.TabIndex = 0;
            this._menuStrip.Text = "menuStrip1";
            // 
            // _menuFile
            // 
            this._menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuFileOpen,
            this._menuFileSp0,
            this._menuFileRefresh,
            this._menuFileRefreshAll,
            this._menuFileClose,
            this._menuFileSp1,
            this._menuFileExit});
            this._menuFile.Name = "_menuFile";
            this._menuFile.Size = new System.Drawing.Size(57, 20);
            this._menuFile.Text = "文件(&F)";
            // 
            // _menuFileOpen
            // 
            this._menuFileOpen.Image = global::FenroVik.CliPeViewer.Properties.Resources.FileOpenImage;
            this._menuFileOpen.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this._menuFileOpen.Name = "_menuFileOpen";
            this._menuFileOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this._menuFileOpen.Size = new System.Drawing.Size(180, 22);
            this._menuFileOpen.Text = "打开(&O)...";
            this._menuFileOpen.Click += new System.EventHandler(this.OnFileOpen);
            // 
            // _menuFileSp0
            // 
            this._menuFileSp0.Name = "_menuFileSp0";
            this._menuFileSp0.Size = new System.Drawing.Size(177, 6);
            // 
            // _menuFileRefresh
            // 
            this._menuFileRefresh.Image = global::FenroVik.CliPeViewer.Properties.Resources.FileRefreshImage;
            this._menuFileRefresh.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this._menuFileRefresh.Name = "_menuFileRefresh";
            this._menuFileRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this._menuFileRefresh.Size = new System.Drawing.Size(180, 22);
            this._menuFileRefresh.Text = "刷新(&R)";
            this._menuFileRefresh.Click += new System.EventHandler(this.OnFileRefresh);
            // 
            // _menuFileRefreshAll
            // 
            this._menuFileRefreshAll.Name = "_menuFileRefreshAll";
            this._menuFileRefreshAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F5)));
            this._menuFileRefreshAll.Size = new System.Drawing.Size(180, 22);
            this._menuFileRefreshAll.Text = "全部刷新(&E)";
            this._menuFileRefreshAll.Click += new System.EventHandler(this.OnFileRefreshAll);
            // 
            // _menuFileClose
            // 
            this._menuFileClose.Name = "_menuFileClose";
            this._menuFileClose.Size = new System.Drawing.Size(180, 22);
            this._menuFileClose.Text = "关闭(&C)";
            this._menuFileClose.Click += new System.EventHandler(this.OnFileClose);
            // 
            // _menuFileSp1
            // 
            this._menuFileSp1.Name = "_menuFileSp1";
            this._menuFileSp1.Size = new System.Drawing.Size(177, 6);
            // 
            // _menuFileExit
            // 
            this._menuFileExit.Name = "_menuFileExit";
            this._menuFileExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this._menuFileExit.Size = new System.Drawing.Size(180, 22);
            this._menuFileExit.Text = "退出(&X)";
            this._menuFileExit.Click += new System.EventHandler(this.OnFileExit);
            // 
            // _statusStrip
            // 
            this._statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._statusLabel,
            this._progressBar});
            this._statusStrip.Location = new System.Drawing.Point(0, 484);
            this._statusStrip.Name = "_statusStrip";
            this._statusStrip.Size = new System.Drawing.Size(753, 22);
            this._statusStrip.TabIndex = 1;
            this._statusStrip.Text = "statusStrip1";
            // 
            // _statusLabel
            // 
            this._statusLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._statusLabel.Name = "_statusLabel";
            this._statusLabel.Size = new System.Drawing.Size(738, 17);
            this._statusLabel.Spring = true;
            this._statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _progressBar
            // 
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new System.Drawing.Size(100, 16);
            this._progressBar.Visible = false;
            // 
            // _mainSplitContainer
            // 
            this._mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainSplitContainer.Location = new System.Drawing.Point(0, 49);
            this._mainSplitContainer.Name = "_mainSplitContainer";
            // 
            // _mainSplitContainer.Panel1
            // 
            this._mainSplitContainer.Panel1.Controls.Add(this._fileContentTreeView);
            // 
            // _mainSplitContainer.Panel2
            // 
            this._mainSplitContainer.Panel2.Controls.Add(this._rightSplitContainer);
            this._mainSplitContainer.Size = new System.Drawing.Size(753, 435);
            this._mainSplitContainer.SplitterDistance = 180;
            this._mainSplitContainer.TabIndex = 2;
            // 
            // _fileContentTreeView
            // 
            this._fileContentTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fileContentTreeView.HideSelection = false;
            this._fileContentTreeView.Location = new System.Drawing.Point(0, 0);
            this._fileContentTreeView.Name = "_fileContentTreeView";
            this._fileContentTreeView.Size = new System.Drawing.Size(180, 435);
            this._fileContentTreeView.TabIndex = 0;
            this._fileContentTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnAfterFileNodeSelected);
            this._fileContentTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnFileNodeMouseDown);
            // 
            // _rightSplitContainer
            // 
            this._rightSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._rightSplitContainer.Location = new System.Drawing.Point(0, 0);
            this._rightSplitContainer.Name = "_rightSplitContainer";
            this._rightSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // _rightSplitContainer.Panel1
            // 
            this._rightSplitContainer.Panel1.Controls.Add(this._fileStructureGrid);
            // 
            // _rightSplitContainer.Panel2
            // 
            this._rightSplitContainer.Panel2.Controls.Add(this._fieldSplitContainer);
            this._rightSplitContainer.Size = new System.Drawing.Size(569, 435);
            this._rightSplitContainer.SplitterDistance = 231;
            this._rightSplitContainer.TabIndex = 0;
            // 
            // _fileStructureGrid
            // 
            this._fileStructureGrid.AllowUserToAddRows = false;
            this._fileStructureGrid.AllowUserToDeleteRows = false;
            this._fileStructureGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._fileStructureGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this._fileStructureGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fileStructureGrid.Location = new System.Drawing.Point(0, 0);
            this._fileStructureGrid.Name = "_fileStructureGrid";
            this._fileStructureGrid.ReadOnly = true;
            this._fileStructureGrid.Size = new System.Drawing.Size(569, 231);
            this._fileStructureGrid.TabIndex = 0;
            this._fileStructureGrid.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnFileStructureGridCellEnter);
            this._fileStructureGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnFileStructureGridContentClick);
            // 
            // _fieldSplitContainer
            // 
            this._fieldSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fieldSplitContainer.Location = new System.Drawing.Point(0, 0);
            this._fieldSplitContainer.Name = "_fieldSplitContainer";
            // 
            // _fieldSplitContainer.Panel1
            // 
            this._fieldSplitContainer.Panel1.Controls.Add(this._rawDataLabel);
            this._fieldSplitContainer.Panel1.Controls.Add(this._sizeLabel);
            this._fieldSplitContainer.Panel1.Controls.Add(this._rawDataTextBox);
            this._fieldSplitContainer.Panel1.Controls.Add(this._sizeTextBox);
            this._fieldSplitContainer.Panel1.Controls.Add(this._filePositionTextBox);
            this._fieldSplitContainer.Panel1.Controls.Add(this._filePositionLabel);
            // 
            // _fieldSplitContainer.Panel2
            // 
            this._fieldSplitContainer.Panel2.Controls.Add(this._referenceSplitContainer);
            this._fieldSplitContainer.Size = new System.Drawing.Size(569, 200);
            this._fieldSplitContainer.SplitterDistance = 189;
            this._fieldSplitContainer.TabIndex = 0;
            // 
            // _rawDataLabel
            // 
            this._rawDataLabel.AutoSize = true;
            this._rawDataLabel.Location = new System.Drawing.Point(3, 59);
            this._rawDataLabel.Name = "_rawDataLabel";
            this._rawDataLabel.Size = new System.Drawing.Size(58, 13);
            this._rawDataLabel.TabIndex = 2;
            this._rawDataLabel.Text = "原始数据:";
            // 
            // _sizeLabel
            // 
            this._sizeLabel.AutoSize = true;
            this._sizeLabel.Location = new System.Drawing.Point(3, 33);
            this._sizeLabel.Name = "_sizeLabel";
            this._sizeLabel.Size = new System.Drawing.Size(64, 13);
            this._sizeLabel.TabIndex = 2;
            this._sizeLabel.Text = "大小(字节):";
            // 
            // _rawDataTextBox
            // 
            this._rawDataTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._rawDataTextBox.Location = new System.Drawing.Point(67, 56);
            this._rawDataTextBox.Multiline = true;
            this._rawDataTextBox.Name = "_rawDataTextBox";
            this._rawDataTextBox.ReadOnly = true;
            this._rawDataTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._rawDataTextBox.Size = new System.Drawing.Size(119, 141);
            this._rawDataTextBox.TabIndex = 1;
            // 
            // _sizeTextBox
            // 
            this._sizeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._sizeTextBox.Location = new System.Drawing.Point(67, 30);
            this._sizeTextBox.Name = "_sizeTextBox";
            this._sizeTextBox.ReadOnly = true;
            this._sizeTextBox.Size = new System.Drawing.Size(119, 20);
            this._sizeTextBox.TabIndex = 1;
            // 
            // _filePositionTextBox
            // 
            this._filePositionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._filePositionTextBox.Location = new System.Drawing.Point(67, 4);
            this._filePositionTextBox.Name = "_filePositionTextBox";
            this._filePositionTextBox.ReadOnly = true;
            this._filePositionTextBox.Size = new System.Drawing.Size(119, 20);
            this._filePositionTextBox.TabIndex = 1;
            // 
            // _filePositionLabel
            // 
            this._filePositionLabel.AutoSize = true;
            this._filePositionLabel.Location = new System.Drawing.Point(3, 7);
            this._filePositionLabel.Name = "_filePositionLabel";
            this._filePositionLabel.Size = new System.Drawing.Size(58, 13);
            this._filePositionLabel.TabIndex = 0;
            this._filePositionLabel.Text = "文件位置:";
            // 
            // _referenceSplitContainer
            // 
            this._referenceSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._referenceSplitContainer.Location = new System.Drawing.Point(0, 0);
            this._referenceSplitContainer.Name = "_referenceSplitContainer";
            // 
            // _referenceSplitContainer.Panel1
            // 
            this._referenceSplitContainer.Panel1.Controls.Add(this._fileStructureReferenceTextBox);
            this._referenceSplitContainer.Panel1.Controls.Add(this._fileStructureReferenceLabel);
            this._referenceSplitContainer.Size = new System.Drawing.Size(376, 200);
            this._referenceSplitContainer.SplitterDistance = 186;
            this._referenceSplitContainer.TabIndex = 0;
            // 
            // _fileStructureReferenceTextBox
            // 
            this._fileStructureReferenceTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._fileStructureReferenceTextBox.Location = new System.Drawing.Point(6, 23);
            this._fileStructureReferenceTextBox.Multiline = true;
            this._fileStructureReferenceTextBox.Name = "_fileStructureReferenceTextBox";
            this._fileStructureReferenceTextBox.ReadOnly = true;
            this._fileStructureReferenceTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._fileStructureReferenceTextBox.Size = new System.Drawing.Size(177, 174);
            this._fileStructureReferenceTextBox.TabIndex = 2;
            this._fileStructureReferenceTextBox.WordWrap = false;
            // 
            // _fileStructureReferenceLabel
            // 
            this._fileStructureReferenceLabel.AutoSize = true;
            this._fileStructureReferenceLabel.Location = new System.Drawing.Point(3, 7);
            this._fileStructureReferenceLabel.Name = "_fileStructureReferenceLabel";
            this._fileStructureReferenceLabel.Size = new System.Drawing.Size(34, 13);
            this._fileStructureReferenceLabel.TabIndex = 0;
            this._fileStructureReferenceLabel.Text = "引用:";
            // 
            // _toolStrip
            // 
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnFileOpen,
            this._btnFileRefresh,
            this._toolStripSp0,
            this._btnFormatGrid});
            this._toolStrip.Location = new System.Drawing.Point(0, 24);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(753, 25);
            this._toolStrip.TabIndex = 3;
            this._toolStrip.Text = "toolStrip1";
            // 
            // _btnFileOpen
            // 
            this._btnFileOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnFileOpen.Image = global::FenroVik.CliPeViewer.Properties.Resources.FileOpenImage;
            this._btnFileOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnFileOpen.Name = "_btnFileOpen";
            this._btnFileOpen.Size = new System.Drawing.Size(23, 22);
            this._btnFileOpen.Text = "打开 (Ctrl+O)";
            this._btnFileOpen.ToolTipText = "打开 (Ctrl+O)\r\n打开一个或多个PE文件。";
            this._btnFileOpen.Click += new System.EventHandler(this.OnFileOpen);
            // 
            // _btnFileRefresh
            // 
            this._btnFileRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnFileRefresh.Image = global::FenroVik.CliPeViewer.Properties.Resources.FileRefreshImage;
            this._btnFileRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnFileRefresh.Name = "_btnFileRefresh";
            this._btnFileRefresh.Size = new System.Drawing.Size(23, 22);
            this._btnFileRefresh.Text = "刷新 (F5)";
            this._btnFileRefresh.ToolTipText = "刷新 (F5)\r\n重新打开选中的PE文件。";
            this._btnFileRefresh.Click += new System.EventHandler(this.OnFileRefresh);
            // 
            // _toolStripSp0
            // 
            this._toolStripSp0.Name = "_toolStripSp0";
            this._toolStripSp0.Size = new System.Drawing.Size(6, 25);
            // 
            // _btnFormatGrid
            // 
            this._btnFormatGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnFormatGrid.Image = global::FenroVik.CliPeViewer.Properties.Resources.FormatGridImage;
            this._btnFormatGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnFormatGrid.Name = "_btnFormatGrid";
            this._btnFormatGrid.Size = new System.Drawing.Size(23, 22);
            this._btnFormatGrid.Text = "格式化数据网格";
            this._btnFormatGrid.ToolTipText = "格式化数据网格\r\n调整数据网格的行高和列宽，使其适应其中的内容。\r\n注意：当数据网格中条目较多时，该操作可能会导致程序暂时失去响应。";
            this._btnFormatGrid.Click += new System.EventHandler(this.OnFormatGrid);
            // 
            // _openFileDialog
            // 
            this._openFileDialog.DefaultExt = "exe";
            this._openFileDialog.Filter = ".NET PE文件(*.exe;*.dll;*.netmodule)|*.exe;*.dll;*.netmodule|所有文件(*.*)|*.*";
            this._openFileDialog.Multiselect = true;
            this._openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.OnOpeningFiles);
            // 
            // _menuFileContext
            // 
            this._menuFileContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuFileContextRefresh,
            this._menuFileContextSp0,
            this._menuFileContextClose});
            this._menuFileContext.Name = "_menuFileContext";
            this._menuFileContext.Size = new System.Drawing.Size(114, 54);
            // 
            // _menuFileContextRefresh
            // 
            this._menuFileContextRefresh.Image = global::FenroVik.CliPeViewer.Properties.Resources.FileRefreshImage;
            this._menuFileContextRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._menuFileContextRefresh.Name = "_menuFileContextRefresh";
            this._menuFileContextRefresh.Size = new System.Drawing.Size(113, 22);
            this._menuFileContextRefresh.Text = "刷新(&R)";
            this._menuFileContextRefresh.Click += new System.EventHandler(this.OnFileRefresh);
            // 
            // _menuFileContextSp0
            // 
            this._menuFileContextSp0.Name = "_menuFileContextSp0";
            this._menuFileContextSp0.Size = new System.Drawing.Size(110, 6);
            // 
            // _menuFileContextClose
            // 
            this._menuFileContextClose.Name = "_menuFileContextClose";
            this._menuFileContextClose.Size = new System.Drawing.Size(113, 22);
            this._menuFileContextClose.Text = "关闭(&C)";
            this._menuFileContextClose.Click += new System.EventHandler(this.OnFileClose);
            // 
            // _treeNodeWorker
            // 
            this._treeNodeWorker.WorkerReportsProgress = true;
            this._treeNodeWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnTreeNodeWorkerDoWork);
            this._treeNodeWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnTreeNodeWorkerCompleted);
            this._treeNodeWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnTreeNodeWorkerProgressChanged);
            // 
            // _dataGridViewWorker
            // 
            this._dataGridViewWorker.WorkerReportsProgress = true;
            this._dataGridViewWorker.WorkerSupportsCancellation = true;
            this._dataGridViewWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnDataGridViewWorkerDoWork);
            this._dataGridViewWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnDataGridViewWorkerCompleted);
            this._dataGridViewWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnDataGridViewWorkerProgressChanged);
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(753, 506);
            this.Controls.Add(this._mainSplitContainer);
            this.Controls.Add(this._toolStrip);
            this.Controls.Add(this._statusStrip);
            this.Controls.Add(this._menuStrip);
            this.Name = "MainWindow";
            this.Text = "CLI PE Viewer";
            this._menuStrip.ResumeLayout(false);
            this._menuStrip.PerformLayout();
            this._statusStrip.ResumeLayout(false);
            this._statusStrip.PerformLayout();
            this._mainSplitContainer.Panel1.ResumeLayout(false);
            this._mainSplitContainer.Panel2.ResumeLayout(false);
            this._mainSplitContainer.ResumeLayout(false);
            this._rightSplitContainer.Panel1.ResumeLayout(false);
            this._rightSplitContainer.Panel2.ResumeLayout(false);
            this._rightSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._fileStructureGrid)).EndInit();
            this._fieldSplitContainer.Panel1.ResumeLayout(false);
            this._fieldSplitContainer.Panel1.PerformLayout();
            this._fieldSplitContainer.Panel2.ResumeLayout(false);
            this._fieldSplitContainer.ResumeLayout(false);
            this._referenceSplitContainer.Panel1.ResumeLayout(false);
            this._referenceSplitContainer.Panel1.PerformLayout();
            this._referenceSplitContainer.ResumeLayout(false);
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this._menuFileContext.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
