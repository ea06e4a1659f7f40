namespace FenroVik.CliPe {
  /// <summary>
  /// Represents an item structure in the ParamPtr table stream of a .NET image.
  /// </summary>
  public class ParamPtrTableItem : TableItemStructure {
    #region Properties

    /// <summary>
    /// Gets the RID of the actual Param member.
    /// </summary>
    public TableRowIndexField Param {
      get { return (TableRowIndexField) this["Param"]; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      // The row holds a single RID into the Param table; its byte width comes from TableHeader, so
      // the header must be known before fields are registered.
      AddField ("Param", new TableRowIndexField (MetadataTable.Param, TableHeader));
    }

    #endregion
  }
}
