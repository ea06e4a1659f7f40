/*
 * Describes one MethodDef metadata table row. It holds the method body RVA, the implementation and
 * method flags, Name and Signature indexes into the Strings and Blob streams, and ParamList, a row
 * index into the Param table whose width comes from TableHeader.
 */
namespace FenroVik.CliPe
{
    public class MethodDefTableItem : TableItemStructure
    {
        public MethodRvaField           Rva       { get { return (MethodRvaField)this["Rva"]; } }
        public MethodImplAttributesField ImplFlags { get { return (MethodImplAttributesField)this["ImplFlags"]; } }
        public MethodAttributesField    Flags     { get { return (MethodAttributesField)this["Flags"]; } }
        public StreamIndexField         Name      { get { return (StreamIndexField)this["Name"]; } }
        public StreamIndexField         Signature { get { return (StreamIndexField)this["Signature"]; } }
        public TableRowIndexField       ParamList { get { return (TableRowIndexField)this["ParamList"]; } }


        protected override void OnRegisterFields()
        {
            // Fields are registered in row order, with Rva first and ParamList last, and the
            // properties look each one up by these same names.
            AddField("Rva",       new MethodRvaField());
            AddField("ImplFlags", new MethodImplAttributesField());
            AddField("Flags",     new MethodAttributesField());
            AddField("Name",      new StreamIndexField(MetadataStream.Strings, TableHeader));
            AddField("Signature", new StreamIndexField(MetadataStream.Blob,    TableHeader));
            AddField("ParamList", new TableRowIndexField(MetadataTable.Param,  TableHeader));
        }
    }
}
