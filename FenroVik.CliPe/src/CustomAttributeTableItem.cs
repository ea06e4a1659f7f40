/*
 * Describes one CustomAttribute row as two coded indexes and a blob heap index, registered in read
 * order. TableHeader sets the width of each one, and each property casts the field registered
 * under its name.
 */
namespace FenroVik.CliPe
{
    /// <summary>
    /// One custom attribute row: the owner, the attribute's constructor, then its blob value.
    /// </summary>
    public class CustomAttributeTableItem : TableItemStructure
    {
        #region Properties
        public EncodedTokenField Parent { get { return (EncodedTokenField)this["Parent"]; } }
        public EncodedTokenField Type   { get { return (EncodedTokenField)this["Type"];   } }
        public StreamIndexField  Value  { get { return (StreamIndexField)this["Value"];   } }
        #endregion


        protected override void OnRegisterFields()
        {
            AddField("Parent", new EncodedTokenField(MetadataEncodedToken.HasCustomAttribute,  TableHeader));
            // This coded index leaves tag 0 unused, so Table throws for it.
            AddField("Type",   new EncodedTokenField(MetadataEncodedToken.CustomAttributeType, TableHeader));
            AddField("Value",  new StreamIndexField(MetadataStream.Blob, TableHeader));
        }
    }
}
