namespace FenroVik.CliPe {
  /// <summary>
  /// Represents an item structure in the InterfaceImpl table stream of a .NET image.
  /// </summary>
  public class InterfaceImplTableItem : TableItemStructure {
    #region Properties

    /// <summary>
    /// Gets the RID to the class (TypeDef) that implements the interface.
    /// </summary>
    public TableRowIndexField Class {
      get { return (TableRowIndexField) this["Class"]; }
    }

    /// <summary>
    /// Gets the interface (TypeDef or TypeRef) that is implemented by the class.
    /// </summary>
    public EncodedTokenField Interface {
      get { return (EncodedTokenField) this["Interface"]; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      // Column order matters: the TypeDef RID comes first, then the coded interface token.
      AddField ("Class", new TableRowIndexField (MetadataTable.TypeDef, TableHeader));
      // Coded as TypeDefOrRef, so the tag bits select which table the remaining bits index.
      AddField ("Interface", new EncodedTokenField (MetadataEncodedToken.TypeDefOrRef, TableHeader));
    }

    #endregion
  }
}
