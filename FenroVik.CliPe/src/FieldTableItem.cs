/*
 * Describes one Field metadata table row: 16-bit attribute flags, a Strings stream index for the
 * name and a Blob stream index for the signature. They are registered in that order, under the
 * names the properties look up.
 */
namespace FenroVik.CliPe
{
    public class FieldTableItem : TableItemStructure
    {
        public FieldAttributesField Flags     { get { return (FieldAttributesField)this["Flags"]; } }
        public StreamIndexField     Name      { get { return (StreamIndexField)this["Name"]; } }
        public StreamIndexField     Signature { get { return (StreamIndexField)this["Signature"]; } }


        protected override void OnRegisterFields()
        {
            AddField("Flags",     new FieldAttributesField());
            AddField("Name",      new StreamIndexField(MetadataStream.Strings, TableHeader));
            AddField("Signature", new StreamIndexField(MetadataStream.Blob,    TableHeader));
        }
    }
}
