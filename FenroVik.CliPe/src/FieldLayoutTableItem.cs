/*
 * Describes one FieldLayout metadata table row: an Int32Field offset and a row index into the
 * Field table, whose width is taken from TableHeader.
 */
namespace FenroVik.CliPe
{
    public class FieldLayoutTableItem : TableItemStructure
    {
        #region Properties
        public Int32Field        Offset { get { return (Int32Field)this["Offset"]; } }
        public TableRowIndexField Field  { get { return (TableRowIndexField)this["Field"]; } }
        #endregion


        protected override void OnRegisterFields()
        {
            AddField("Offset", new Int32Field());
            AddField("Field",  new TableRowIndexField(MetadataTable.Field, TableHeader));
        }
    }
}
