/*
 * Describes one MethodPtr row, which holds a single index into the MethodDef table, so reading a
 * row consumes only that field.
 */
namespace FenroVik.CliPe
{
    /// <summary>
    /// 方法指针数据.
    /// </summary>
    public class MethodPtrTableItem : TableItemStructure
    {
        /// <summary>
        /// 方法引用.
        /// </summary>
        public TableRowIndexField Method { get { return (TableRowIndexField)this["Method"]; } }
        protected override void OnRegisterFields()
        {
            AddField("Method", new TableRowIndexField(MetadataTable.MethodDef, TableHeader));
        }
    }
}
