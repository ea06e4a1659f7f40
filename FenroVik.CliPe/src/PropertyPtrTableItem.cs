/*
 * Describes one PropertyPtr row, holding only an index into the Property table.
 */
namespace FenroVik.CliPe
{
    /// <summary>
    /// 属性指针数据表项.
    /// </summary>
    public class PropertyPtrTableItem : TableItemStructure
    {
        /// <summary>
        /// 属性行索引.
        /// </summary>
        public TableRowIndexField Property { get { return (TableRowIndexField)this["Property"]; } }

        protected override void OnRegisterFields()
        {
            // TableHeader is passed so the field can size its index by the Property table.
            AddField("Property", new TableRowIndexField(MetadataTable.Property, TableHeader));
        }
    }
}
