/*
 * Describes one PropertyMap row, which links a TypeDef row to the first of the Property rows it
 * owns.
 */
namespace FenroVik.CliPe
{
    /// <summary>
    /// 属性映射数据表项.
    /// </summary>
    public class PropertyMapTableItem : TableItemStructure
    {
        /// <summary>
        /// 所有者.
        /// </summary>
        public TableRowIndexField Parent { get { return (TableRowIndexField)this["Parent"]; } }
        /// <summary>
        /// 属性列表.
        /// </summary>
        public TableRowIndexField PropertyList { get { return (TableRowIndexField)this["PropertyList"]; } }

        protected override void OnRegisterFields()
        {
            // Each index field is given TableHeader so it can size itself by the table it points
            // into.
            AddField("Parent", new TableRowIndexField(MetadataTable.TypeDef, TableHeader));
            AddField("PropertyList", new TableRowIndexField(MetadataTable.Property, TableHeader));
        }
    }
}
