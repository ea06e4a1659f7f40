namespace FenroVik.CliPe {
  /// <summary>
  /// Represents an item structure in the ClassLayout table stream of a .NET image.
  /// </summary>
  public class ClassLayoutTableItem : TableItemStructure {
    #region Properties

    /// <summary>
    /// Gets the packing size of the class.
    /// </summary>
    public Int16Field PackingSize {
      get { return (Int16Field) this["PackingSize"]; }
    }

    /// <summary>
    /// Gets the class size.
    /// </summary>
    public Int32Field ClassSize {
      get { return (Int32Field) this["ClassSize"]; }
    }

    /// <summary>
    /// Gets the RID of the parent class.
    /// </summary>
    public TableRowIndexField Parent {
      get { return (TableRowIndexField) this["Parent"]; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      // Fixed-width columns come first (2 then 4 bytes); only Parent varies in width with the
      // TypeDef row count.
      AddField ("PackingSize", new Int16Field ());
      AddField ("ClassSize", new Int32Field ());
      // Parent is a plain TypeDef RID, not a coded token.
      AddField ("Parent", new TableRowIndexField (MetadataTable.TypeDef, TableHeader));
    }

    #endregion
  }
}
