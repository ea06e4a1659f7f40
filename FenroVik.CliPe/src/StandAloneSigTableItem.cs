/*
 * Describes one StandAloneSig metadata table row, holding a single Signature index into the Blob
 * stream that is built with TableHeader.
 */
namespace FenroVik.CliPe
{
    public class StandAloneSigTableItem : TableItemStructure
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
