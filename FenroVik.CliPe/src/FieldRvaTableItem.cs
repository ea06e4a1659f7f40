/*
 * Describes one FieldRVA metadata table row: an Int32Field RVA and a Field table row index whose
 * width comes from TableHeader.
 */
namespace FenroVik.CliPe
{
    public class FieldRvaTableItem : TableItemStructure
    {
        public Int32Field        Rva   { get { return (Int32Field)this["Rva"]; } }
        public TableRowIndexField Field { get { return (TableRowIndexField)this["Field"]; } }


        protected override void OnRegisterFields()
        {
            AddField("Rva",   new Int32Field());
            AddField("Field", new TableRowIndexField(MetadataTable.Field, TableHeader));
        }
    }
}
