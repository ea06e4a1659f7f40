namespace FenroVik.CliPe {
  /// <summary>
  /// Represents an item structure in the NestedClass table stream of a .NET image.
  /// </summary>
  public class NestedClassTableItem : TableItemStructure {
    #region Properties

    /// <summary>
    /// Gets the contained or nested class.
    /// </summary>
    public TableRowIndexField NestedClass {
      get { return (TableRowIndexField) this["NestedClass"]; }
    }

    /// <summary>
    /// Gets the parent class.
    /// </summary>
    public TableRowIndexField EnclosingClass {
      get { return (TableRowIndexField) this["EnclosingClass"]; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      // Both columns are TypeDef RIDs: the nested type first, its enclosing type second.
      AddField ("NestedClass", new TableRowIndexField (MetadataTable.TypeDef, TableHeader));
      AddField ("EnclosingClass", new TableRowIndexField (MetadataTable.TypeDef, TableHeader));
    }

    #endregion
  }
}
