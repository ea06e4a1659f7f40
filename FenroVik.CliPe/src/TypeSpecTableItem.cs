namespace FenroVik.CliPe
{
    /// <summary>
    /// A type specification row holding a single blob heap index.
    /// </summary>
    public class TypeSpecTableItem : TableItemStructure
    {
        #region Properties
        public StreamIndexField Signature { get { return (StreamIndexField)this["Signature"]; } }
        #endregion


        protected override void OnRegisterFields()
        {
            AddField("Signature", new StreamIndexField(MetadataStream.Blob, TableHeader));
        }
    }
}
