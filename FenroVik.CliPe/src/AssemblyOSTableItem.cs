/*
 * Describes one row of the AssemblyOS metadata table as three Int32Field values: platform ID, then
 * major and minor version. Each property fetches its field by the name it was registered under.
 */
namespace FenroVik.CliPe
{
    public class AssemblyOSTableItem : TableItemStructure
    {
        #region Properties
        public Int32Field OSPlatformID   { get { return (Int32Field)this["OSPlatformID"];     } }
        public Int32Field OSMajorVersion { get { return (Int32Field)this["OSMajorVersion"]; } }
        public Int32Field OSMinorVersion { get { return (Int32Field)this["OSMinorVersion"]; } }
        #endregion


        protected override void OnRegisterFields()
        {
            AddField("OSPlatformID",   new Int32Field());
            AddField("OSMajorVersion", new Int32Field());
            AddField("OSMinorVersion", new Int32Field());
        }
    }
}
