/*
 * Opens the viewer's main window from the library that defines TreeNodeBuilder and drives it by
 * calling its non-public handlers through reflection. Call runs a handler and then pumps window
 * messages until both background workers are idle, so the tree and grid are filled before any
 * assert. Each test gets a new window and its own temporary folder, and Dispose removes both. The
 * files it opens are copies of the test assembly, so the expected metadata comes from reflection
 * over that same assembly.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FenroVik.CliPe;
using FenroVik.CliPeViewer;
using Xunit;

namespace FenroVik.CliPe.Tests
{
    /// <summary>
    /// Drives the viewer's window through its own handlers, as the menus and the tree call them.
    /// Needs a display (xvfb-run).
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Finds non-public instance members only; the static helper methods further down are
        /// looked up with their own flags.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Path of the test assembly; it serves both as a .NET DLL to open and as the source of
        /// expected types and methods.
        /// </summary>
        static readonly string Self = typeof(MainWindowTests).Assembly.Location;

        readonly Form window;
        /// <summary>
        /// A random 32-digit name ("N" format has no hyphens), so each test instance gets a folder
        /// of its own.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public MainWindowTests()
        {
            // BackgroundWorker posts its completion events to the current synchronization context;
            // with this one they run on this thread during Application.DoEvents.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // Found by full name and created with its parameterless constructor; the cast throws
            // if the type is not a Form.
            window = (Form)Activator.CreateInstance(typeof(TreeNodeBuilder).Assembly.GetType("FenroVik.CliPeViewer.MainWindow"));
            // Shown so the controls have handles and real sizes, which ClickEmptyTreeSpace relies
            // on when it uses the tree's client height.
            window.Show();
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            window.Dispose();
            Directory.Delete(folder, true);
        }

        T Get<T>(string field)
        {
            // A wrong field name makes GetField return null and the call throw; a wrong T makes
            // the cast throw.
            return (T)window.GetType().GetField(field, Private).GetValue(window);
        }

        TreeView Tree { get { return Get<TreeView>("_fileContentTreeView"); } }
        DataGridView Grid { get { return Get<DataGridView>("_fileStructureGrid"); } }

        void Call(string method, params object[] args)
        {
            // Exceptions from the handler arrive wrapped in TargetInvocationException.
            window.GetType().GetMethod(method, Private).Invoke(window, args);
            // The loop runs at least once, so messages the handler queued are handled even when no
            // worker starts; it checks both workers because either may still be busy.
            do
                Application.DoEvents();
            while (Get<BackgroundWorker>("_treeNodeWorker").IsBusy || Get<BackgroundWorker>("_dataGridViewWorker").IsBusy);
            // One more pass handles messages queued by the workers' completion handlers.
            Application.DoEvents();
        }

        void Click(string handler)
        {
            // Handlers are called with a null sender, so they must not depend on it.
            Call(handler, null, EventArgs.Empty);
        }

        TreeNode[] Open(params string[] files)
        {
            // The array is wrapped so the whole string array becomes the single argument and is
            // not spread over params.
            Call("ReadPeFileAsync", new object[] { files });
            // Returns every root in the tree, including files opened earlier, in tree order.
            return Tree.Nodes.Cast<TreeNode>().ToArray();
        }

        void Select(TreeNode node)
        {
            Tree.SelectedNode = node;
            // The grid is filled from the node's Tag passed directly, after the selection is set,
            // so the two stay in step.
            Call("DisplayDataGrid", node.Tag);
        }

        void ClickEmptyTreeSpace()
        {
            // A taller window leaves empty space below the expanded tree's last node.
            window.Height += 1000;
            // Lets the resize take effect before the click position is computed from the new
            // client height.
            Application.DoEvents();
            // A left click 2 pixels from the left and 2 above the tree's bottom edge, where no
            // node is drawn.
            Call("OnFileNodeMouseDown", Tree, new MouseEventArgs(MouseButtons.Left, 1, 2, Tree.ClientSize.Height - 2, 0));
            Assert.Null(Tree.SelectedNode);
            Assert.NotEmpty(Grid.Rows);
        }

        string Copy(string name)
        {
            string path = Path.Combine(folder, name);
            // Same bytes under a new name, so any difference in how the viewer treats the copy
            // comes from its name.
            File.Copy(Self, path);
            return path;
        }

        static TreeNode Child(TreeNode node, string text)
        {
            // Single throws when no child or more than one child has that text.
            return node.Nodes.Cast<TreeNode>().Single(n => n.Text == text);
        }

        static string[] Texts(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        object[] Column(int index)
        {
            // Cell values of one column, in row order.
            return Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[index].Value).ToArray();
        }

        [Fact]
        public void StartsWithItsMenusAndImages()
        {
            Assert.Equal("CLI PE Viewer", window.Text);
            var menu = Get<ToolStripMenuItem>("_menuFile");
            // Null item texts are mapped to "", so separators compare as empty strings.
            Assert.Equal(new[] { "打开(&O)...", "", "刷新(&R)", "全部刷新(&E)", "关闭(&C)", "", "退出(&X)" }, menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text ?? ""));
            Assert.NotNull(Get<ToolStripButton>("_btnFormatGrid").Image);
            Assert.Equal(8, Tree.ImageList.Images.Count);
            // With no file open, refreshing all is disabled.
            Assert.False(Get<ToolStripMenuItem>("_menuFileRefreshAll").Enabled);
        }

        [Fact]
        public void OpensFilesIntoTrees()
        {
            string exe = typeof(TreeNodeBuilder).Assembly.Location;
            // Four files in one call; roots appear in argument order.
            TreeNode[] roots = Open(Self, exe, Copy("Copy.netmodule"), Copy("Copy.bin"));

            // Self and the two copies hold identical bytes, yet the copies get NetModule and
            // Unknown keys.
            Assert.Equal(new[] { "DllFileType", "ExeFileType", "NetModuleFileType", "UnknownFileType" }, roots.Select(n => n.ImageKey));
            Assert.Equal(new[] { "文件头", "元数据" }, Texts(roots[0]));
            Assert.Equal(new[] { "DOS头", "PE头", "PE可选头", "数据目录", "节头", "CLR头" }, Texts(Child(roots[0], "文件头")));
            Assert.Equal(new[] { "元数据根", "流头", "#Strings流", "#US流", "#GUID流", "#Blob流", "#~流" }, Texts(Child(roots[0], "元数据")));

            TreeNode tables = Child(Child(roots[0], "元数据"), "#~流");
            // Node 0 is the table header and node i is table i-1, so 46 nodes cover tables 0x00 to
            // 0x2C; TypeDef (0x02) is node 3.
            Assert.Equal(46, tables.Nodes.Count);
            Assert.Equal("元数据表头", tables.Nodes[0].Text);
            // Reflection's type list leaves out the <Module> row, hence the extra one.
            int types = typeof(MainWindowTests).Assembly.GetTypes().Length + 1;
            Assert.Equal(string.Format("[0x02] TypeDef ({0})", types), tables.Nodes[3].Text);
            Assert.Equal("[0x03] FieldPtr (0)", tables.Nodes[4].Text);
            // An empty table is drawn in a different colour from a table with rows.
            Assert.NotEqual(tables.Nodes[3].ForeColor, tables.Nodes[4].ForeColor);
            // A successful load leaves the status label empty.
            Assert.Equal("", Get<ToolStripStatusLabel>("_statusLabel").Text);
        }

        [Fact]
        public void UnreadableFilesShowWhy()
        {
            string text = Path.Combine(folder, "notes.txt");
            File.WriteAllText(text, "not a PE file");
            string noClr = Copy("NoClr.dll");
            // The copy is parsed first to learn the file offset of data directory 14.
            PeImage image = PeImageTests.Read(File.ReadAllBytes(noClr));
            using (var stream = File.OpenWrite(noClr))
            {
                // Position is the file offset of the directory's RVA field, not the RVA value;
                // eight zero bytes clear its RVA and size.
                stream.Position = image.DataDirectories[14].VirtualAddress.Position;
                stream.Write(new byte[8], 0, 8);
            }

            TreeNode[] roots = Open(text, noClr);

            // A file that fails at the first check keeps a root with the Error image and a single
            // child holding the exception message.
            Assert.Equal("Error", roots[0].ImageKey);
            Assert.Equal(new MissingDosSignatureException().Message, roots[0].Nodes.Cast<TreeNode>().Single().Text);
            // The file without a CLR header keeps its headers and gets no metadata node.
            Assert.Equal(new[] { "文件头" }, Texts(roots[1]));
            // The sixth header child, where the CLR header would be, holds text in its place.
            Assert.Equal("未找到CLR头。", Child(roots[1], "文件头").Nodes[5].Text);
        }

        [Fact]
        public void SelectingNodesFillsTheGrid()
        {
            TreeNode root = Open(Self)[0];

            Select(root);
            // The root's grid shows the file name in column 1 of the first row.
            Assert.Equal(Path.GetFileName(Self), Grid.Rows[0].Cells[1].Value);

            TreeNode headers = Child(root, "文件头");
            Select(headers.Nodes[0]);
            // One row per field ImageDosHeader registers: 19 in all, from e_magic to e_lfanew.
            Assert.Equal(19, Grid.Rows.Count);
            Assert.Equal("e_magic", Grid.Rows[0].Cells[0].Value);

            Select(headers.Nodes[4]);
            // The section headers node numbers its rows from 0; Take allows for images with fewer
            // than three sections.
            Assert.Equal(new object[] { 0, 1, 2 }.Take(Grid.Rows.Count), Column(0));
            Assert.Equal("0x00000028", Grid.Rows[1].Cells[1].Value);

            Select(Child(Child(root, "元数据"), "#~流").Nodes[3]);
            // Table rows are numbered from 1, as metadata row indexes are.
            Assert.Equal(Enumerable.Range(1, Grid.Rows.Count).Cast<object>(), Column(0));
            Assert.Equal("0x00000000", Grid.Rows[0].Cells[1].Value);
            Assert.Equal("TypeName", Grid.Columns[3].HeaderText);
        }

        [Fact]
        public void EnteringACellShowsTheFieldAndItsReference()
        {
            TreeNode root = Open(Self)[0];
            Select(Child(Child(root, "元数据"), "#~流").Nodes[3]);
            PeImage image = ((PeFileNodeTag)root.Tag).PeImage;
            // Picks the TypeDef row whose TypeName resolves to this class's name.
            DataGridViewRow row = Grid.Rows.Cast<DataGridViewRow>().Single(r => ((StreamIndexField)r.Cells[3].Tag).GetReferencedStructure(image).ToString() == nameof(MainWindowTests));

            Call("OnFileStructureGridCellEnter", Grid, new DataGridViewCellEventArgs(3, row.Index));
            var field = (Field)row.Cells[3].Tag;
            // Position and size are shown as eight hex digits followed by the decimal value.
            Assert.Equal(string.Format("0x{0:X8} ({0})", field.Position), Get<TextBox>("_filePositionTextBox").Text);
            Assert.Equal(string.Format("0x{0:X8} ({0})", field.Size), Get<TextBox>("_sizeTextBox").Text);
            // The raw data box holds the field's bytes, read at its file offset and separated by
            // hyphens.
            Assert.Equal(BitConverter.ToString(File.ReadAllBytes(Self), field.Position, field.Size), Get<TextBox>("_rawDataTextBox").Text);
            Assert.Contains(nameof(MainWindowTests), Get<TextBox>("_fileStructureReferenceTextBox").Text);

            // The first row, <Module>, extends nothing.
            Call("OnFileStructureGridCellEnter", Grid, new DataGridViewCellEventArgs(5, 0));
            Assert.Equal("<NULL>", Get<TextBox>("_fileStructureReferenceTextBox").Text);

            // Clicking empty tree space clears the selection and keeps the rows.
            ClickEmptyTreeSpace();
            // With no node selected, the same cell yields an empty reference text.
            Call("OnFileStructureGridCellEnter", Grid, new DataGridViewCellEventArgs(3, row.Index));
            Assert.Equal("", Get<TextBox>("_fileStructureReferenceTextBox").Text);
        }

        [Fact]
        public void ClickingAMethodRvaShowsIt()
        {
            TreeNode root = Open(Self)[0];
            // Node 7 is table 0x06, MethodDef.
            Select(Child(Child(root, "元数据"), "#~流").Nodes[7]);
            var rva = (MethodRvaField)Grid.Rows[0].Cells[2].Tag;

            string shown = null;
            // The timer ticks on this thread, including inside any message loop the handler runs.
            // Each tick closes every form except the window and records that form's private string
            // fields joined with "|".
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                // ToArray takes a snapshot, since closing a form changes OpenForms.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != window).ToArray())
                {
                    shown = string.Join("|", form.GetType().GetFields(Private).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(form)));
                    form.Close();
                }
            };
            timer.Start();
            Call("OnFileStructureGridContentClick", Grid, new DataGridViewCellEventArgs(2, 0));
            timer.Stop();
            // The form that opened must show the RVA's value.
            Assert.Contains(rva.Value.ToString(), shown);

            // With the selection cleared, the rows belong to no file node and nothing is shown.
            ClickEmptyTreeSpace();
            shown = null;
            timer.Start();
            Call("OnFileStructureGridContentClick", Grid, new DataGridViewCellEventArgs(2, 0));
            timer.Stop();
            // Still null, so no other form opened.
            Assert.Null(shown);
        }

        /// <summary>
        /// A short body with no locals or handlers, stored with the tiny header the test expects.
        /// </summary>
        static int Tiny(int value) => value + 1;

        /// <summary>
        /// A catch nested in a finally gives two exception clauses and a fat header. For example,
        /// "abc" gives -1 and then 0, while "5" gives 6.
        /// </summary>
        static int Guarded(string text)
        {
            int result = 0;
            try
            {
                try
                {
                    result = int.Parse(text);
                }
                catch (FormatException)
                {
                    result = -1;
                }
            }
            finally
            {
                result++;
            }
            return result;
        }

        /// <summary>
        /// The abstract method has RVA 0 and so no body.
        /// </summary>
        abstract class Bodiless
        {
            public abstract void Abstract();
        }

        /// <summary>
        /// Builds a little-endian value from the last byte to the first. For example, {0x10, 0x02}
        /// gives 0x02, then 0x0210 = 528; up to four bytes fit.
        /// </summary>
        static int Number(IField field)
        {
            int value = 0;
            for (int i = field.RawData.Length - 1; i >= 0; i--)
                value = value << 8 | field.RawData[i];
            return value;
        }

        [Fact]
        public void MethodBodiesAreShownUnderMethodDef()
        {
            TreeNode root = Open(Self)[0];
            TreeNode methods = Child(Child(root, "元数据"), "#~流").Nodes[7];
            PeImage image = ((PeFileNodeTag)root.Tag).PeImage;
            // Matches the text after "] "; SingleOrDefault gives null when no node matches and
            // throws when two match.
            Func<string, TreeNode> node = name => methods.Nodes.Cast<TreeNode>().SingleOrDefault(n => n.Text.EndsWith("] " + name));
            Func<string, MethodBody> body = name => typeof(MainWindowTests).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).GetMethodBody();

            MethodDefTableItem row = image.MethodDefTable.Single(m => m.Name.GetReferencedStructure(image).ToString() == nameof(Tiny));
            // Node text is the method's RVA in eight hex digits in brackets, then its name.
            Assert.Equal(string.Format("[0x{0:X8}] Tiny", row.Rva.Value), node(nameof(Tiny)).Text);
            Assert.IsType<MethodTinyHeader>(Child(node(nameof(Tiny)), "方法头").Tag);
            Assert.Equal(body(nameof(Tiny)).GetILAsByteArray(), ((MethodIL)Child(node(nameof(Tiny)), "IL代码").Tag).ILStream.RawData);

            TreeNode guarded = node(nameof(Guarded));
            var header = (MethodFatHeader)Child(guarded, "方法头").Tag;
            // The fat header's CodeSize equals the IL length that reflection reports.
            Assert.Equal(body(nameof(Guarded)).GetILAsByteArray().Length, header.CodeSize);
            Assert.Equal(body(nameof(Guarded)).GetILAsByteArray(), ((MethodIL)Child(guarded, "IL代码").Tag).ILStream.RawData);

            TreeNode section = Child(guarded, "数据节").Nodes[0];
            Assert.IsType<MethodSectionHeader>(Child(section, "数据节头").Tag);
            TreeNode clausesNode = Child(section, "异常处理");
            // Clauses are compared in order as flags, try offset and length, and handler offset
            // and length; the image side is decoded from raw bytes by Number.
            var expected = body(nameof(Guarded)).ExceptionHandlingClauses.Select(c => new[] { (int)c.Flags, c.TryOffset, c.TryLength, c.HandlerOffset, c.HandlerLength });
            var clauses = ((ExceptionHandlerClause[])clausesNode.Tag).Select(c => new[] { (int)c.Flags, Number(c["TryOffset"]), Number(c["TryLength"]), Number(c["HandlerOffset"]), Number(c["HandlerLength"]) });
            Assert.Equal(expected, clauses);
            Select(clausesNode);
            // One grid row per clause.
            Assert.Equal(2, Grid.Rows.Count);

            Assert.Null(node(nameof(Bodiless.Abstract)));
            // Only rows with a nonzero RVA get a node.
            Assert.Equal(image.MethodDefTable.Count(m => m.Rva.Value != 0), methods.Nodes.Count);
        }

        [Fact]
        public void FormattingSizesColumnsToContent()
        {
            Select(Open(Self)[0]);
            int before = Grid.Columns[0].Width;
            Click("OnFormatGrid");
            // Formatting resizes column 0 to its content, so its width changes.
            Assert.NotEqual(before, Grid.Columns[0].Width);
        }

        [Fact]
        public void RefreshReplacesTheSelectedFileInPlace()
        {
            TreeNode[] roots = Open(Self, Copy("Second.dll"));
            // Refresh stays disabled until a node is selected and UpdateMenuStatus runs.
            Assert.False(Get<ToolStripMenuItem>("_menuFileRefresh").Enabled);
            Tree.SelectedNode = roots[0];
            Call("UpdateMenuStatus");
            Assert.True(Get<ToolStripMenuItem>("_menuFileRefresh").Enabled);

            Click("OnFileRefresh");
            // The selected file gets a new root at the same index and that root is selected; the
            // other file's root is left as it is.
            Assert.NotSame(roots[0], Tree.Nodes[0]);
            Assert.Same(roots[1], Tree.Nodes[1]);
            Assert.Same(Tree.Nodes[0], Tree.SelectedNode);
        }

        [Fact]
        public void RefreshAllReplacesEveryFile()
        {
            TreeNode[] roots = Open(Self, Copy("Second.dll"));
            Click("OnFileRefreshAll");
            Assert.Equal(2, Tree.Nodes.Count);
            Assert.NotSame(roots[0], Tree.Nodes[0]);
            Assert.NotSame(roots[1], Tree.Nodes[1]);
        }

        [Fact]
        public void CloseRemovesTheSelectedFileAndExitClosesTheWindow()
        {
            TreeNode[] roots = Open(Self, Copy("Second.dll"));
            // A child node is selected, yet the whole second file is closed.
            Tree.SelectedNode = roots[1].Nodes[0];
            Click("OnFileClose");
            Assert.Equal(new[] { roots[0] }, Tree.Nodes.Cast<TreeNode>());

            Click("OnFileExit");
            // Exit either disposes the window or hides it.
            Assert.True(window.IsDisposed || !window.Visible);
        }
    }
}
