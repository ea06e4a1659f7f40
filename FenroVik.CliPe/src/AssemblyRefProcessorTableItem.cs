/*
 * Describes one AssemblyRefProcessor metadata row as two fields read in order: a 32-bit processor
 * value, then a row index into the AssemblyRef table.
 */
namespace FenroVik.CliPe
{
    /// <summary>
    /// 程序集引用处理器数据表项.
    /// </summary>
    public class AssemblyRefProcessorTableItem : TableItemStructure
    {
        /// <summary>
        /// 处理器.
        /// </summary>
        public Int32Field Processor { get { return (Int32Field)this["Processor"]; } }
        /// <summary>
        /// 程序集引用.
        /// </summary>
        public TableRowIndexField AssemblyRef { get { return (TableRowIndexField)this["AssemblyRef"]; } }
        protected override void OnRegisterFields()
        {
            AddField("Processor", new Int32Field());
            // The index field is built with TableHeader, which is only set when the item comes
            // from CreateTableItem.
            AddField("AssemblyRef", new TableRowIndexField(MetadataTable.AssemblyRef, TableHeader));
        }
    }
}
