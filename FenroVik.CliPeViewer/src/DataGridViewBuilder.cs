using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FenroVik.CliPe;

namespace FenroVik.CliPeViewer
{
	/// <summary>
	/// Builds the columns and rows shown in the data grid view.
	/// </summary>
	public class DataGridViewBuilder
	{
		/// <summary>
		/// Column names start with an underscore, which no field name does, so they never clash.
		/// </summary>
		private const string IdColumn = "_Id";
		private const string OffsetColumn = "_Offset";

		/// <summary>
		/// Removes all rows and columns.
		/// </summary>
		/// <param name="grid">The data grid view.</param>
		public void ClearGrid(DataGridView grid)
		{
			grid.Rows.Clear();
			grid.Columns.Clear();
		}

		/// <summary>
		/// Fills the grid with the information of the file: its name, folder, size and dates.
		/// </summary>
		/// <param name="grid">The data grid view.</param>
		/// <param name="tag">The tag of the file node.</param>
		public void BuildFileInfoGrid(DataGridView grid, PeFileNodeTag tag)
		{
			grid.Columns.Add("Name", "名称");
			grid.Columns.Add("Value", "值");

			var file = tag.FileInfo;
			grid.Rows.Add("文件名", file.Name);
			grid.Rows.Add("文件夹", file.DirectoryName);
			grid.Rows.Add("大小(字节)", file.Length);
			grid.Rows.Add("创建时间", file.CreationTime);
			grid.Rows.Add("修改时间", file.LastWriteTime);
			grid.Rows.Add("访问时间", file.LastAccessTime);
		}

		/// <summary>
		/// Fills the grid with one row per field of the structure, in the order the fields are read.
		/// </summary>
		/// <param name="grid">The data grid view.</param>
		/// <param name="fileStructure">The structure to show.</param>
		public void BuildPeFileStructureGrid(DataGridView grid, FileStructure fileStructure)
		{
			grid.Columns.Add("Name", "字段");
			grid.Columns.Add("Value", "值");

			foreach (var field in fileStructure.AllFields)
			{
				var row = new DataGridViewRow();
				row.Cells.Add(new DataGridViewTextBoxCell() { Value = field.Key });
				row.Cells.Add(CreateFieldCell(field.Value));
				grid.Rows.Add(row);
			}
		}

		/// <summary>
		/// Builds the columns for a collection of structures: the row id, the offset from the first
		/// structure, then one column per field of the given structure.
		/// </summary>
		/// <param name="fileStructure">The first structure of the collection.</param>
		/// <returns>The column names and their header texts.</returns>
		public Dictionary<string, string> BuildFileStructureColumns(FileStructure fileStructure)
		{
			var columns = new Dictionary<string, string>();
			columns.Add(IdColumn, "编号");
			columns.Add(OffsetColumn, "偏移");

			foreach (var name in fileStructure.AllFields.Keys)
				columns.Add(name, name);

			return columns;
		}

		/// <summary>
		/// Builds the row of one structure in a collection, with the cells in the order of
		/// <see cref="BuildFileStructureColumns"/>. It runs on a worker thread, so it builds the
		/// cells itself instead of taking them from the grid's columns.
		/// </summary>
		/// <param name="id">The row id.</param>
		/// <param name="offset">The offset from the first structure of the collection.</param>
		/// <param name="fileStructure">The structure to show.</param>
		public DataGridViewRow BuildFileStructureRow(int id, int offset, FileStructure fileStructure)
		{
			var row = new DataGridViewRow();
			row.Cells.Add(new DataGridViewTextBoxCell() { Value = id });
			row.Cells.Add(new DataGridViewTextBoxCell() { Value = String.Format("0x{0:X8}", offset) });

			foreach (var field in fileStructure.AllFields.Values)
				row.Cells.Add(CreateFieldCell(field));

			return row;
		}

		/// <summary>
		/// Sizes the columns and rows to their content.
		/// </summary>
		/// <param name="grid">The data grid view.</param>
		public void AutoResizeDataGridView(DataGridView grid)
		{
			grid.AutoResizeColumns();
			grid.AutoResizeRows();
		}

		/// <summary>
		/// The cell carries the field in its Tag, where the window reads it when the cell is entered
		/// or clicked. A method RVA is shown as a link, since clicking it shows the RVA.
		/// </summary>
		private DataGridViewCell CreateFieldCell(IField field)
		{
			DataGridViewCell cell = field is MethodRvaField ? (DataGridViewCell)new DataGridViewLinkCell() : new DataGridViewTextBoxCell();
			cell.Value = field.ToString();
			cell.Tag = field;
			return cell;
		}
	}
}
