/*
 * Describes one AssemblyRefOS row as four fields, registered in on-disk order, which is also the
 * order they are read in. The AssemblyRef row index gets its width from TableHeader, and each
 * property fetches its field by the name it was registered under.
 */
namespace FenroVik.CliPe
{
    /// <summary>
    /// One platform row of an assembly reference: three 32-bit values, then the AssemblyRef row.
    /// </summary>
    public class AssemblyRefOSTableItem : TableItemStructure
    {
        #region Properties
        public Int32Field         OSPlatformID   { get { return (Int32Field)this["OSPlatformID"];         } }
        public Int32Field         OSMajorVersion { get { return (Int32Field)this["OSMajorVersion"];       } }
        public Int32Field         OSMinorVersion { get { return (Int32Field)this["OSMinorVersion"];       } }
        public TableRowIndexField AssemblyRef    { get { return (TableRowIndexField)this["AssemblyRef"];  } }
        #endregion


        protected override void OnRegisterFields()
        {
            AddField("OSPlatformID",   new Int32Field());
            AddField("OSMajorVersion", new Int32Field());
            AddField("OSMinorVersion", new Int32Field());
            AddField("AssemblyRef",    new TableRowIndexField(MetadataTable.AssemblyRef, TableHeader));
        }
    }
}
