namespace FenroVik.CliPe
{
    /// <summary>
    /// One entry of the GUID heap: 16 bytes, found by its 1-based index.
    /// </summary>
    public class GuidStreamItem : FileStructure
    {
        public GuidField Value { get { return (GuidField)this["Value"]; } }


        protected override void OnRegisterFields()
        {
            AddField("Value", new GuidField());
        }
    }
}
