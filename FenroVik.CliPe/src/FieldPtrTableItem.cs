namespace FenroVik.CliPe {
  /// <summary>
  /// Represents an item structure in the FieldPtr table stream of a .NET image.
  /// </summary>
  public class FieldPtrTableItem : TableItemStructure {
    #region Properties

    /// <summary>
    /// Gets the RID of the actual Field member.
    /// </summary>
    public TableRowIndexField Field {
      get { return (TableRowIndexField) this["Field"]; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      // A single RID into the Field table, sized by TableHeader.
      AddField ("Field", new TableRowIndexField (MetadataTable.Field, TableHeader));
    }

    #endregion
  }
}
