namespace FenroVik.CliPe {
  /// <summary>
  /// Represents an item structure in the GenericParamConstraint table stream of a .NET image.
  /// </summary>
  public class GenericParamConstraintTableItem : TableItemStructure {
    #region Properties

    /// <summary>
    /// Gets the RID of the owner of the constraint.
    /// </summary>
    public TableRowIndexField Owner {
      get { return (TableRowIndexField) this["Owner"]; }
    }

    /// <summary>
    /// Gets the token of the actual constraint.
    /// </summary>
    public EncodedTokenField Constraint {
      get { return (EncodedTokenField) this["Constraint"]; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      // Owner is a GenericParam RID, and Constraint is a TypeDefOrRef coded token.
      AddField ("Owner", new TableRowIndexField (MetadataTable.GenericParam, TableHeader));
      AddField ("Constraint", new EncodedTokenField (MetadataEncodedToken.TypeDefOrRef, TableHeader));
    }

    #endregion
  }
}
