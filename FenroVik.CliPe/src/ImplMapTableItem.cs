namespace FenroVik.CliPe {
  /// <summary>
  /// Represents an item structure in the ImplMap table stream of a .NET image.
  /// </summary>
  public class ImplMapTableItem : TableItemStructure {
    #region Properties

    /// <summary>
    /// Gets the flags of the part of metadata that needs to be reflected (platform invoke).
    /// </summary>
    public PInvokeAttributesField MappingFlags {
      get { return (PInvokeAttributesField) this["MappingFlags"]; }
    }

    /// <summary>
    /// Gets the member to be reflected (platform invoke).
    /// </summary>
    public EncodedTokenField MemberForwarded {
      get { return (EncodedTokenField) this["MemberForwarded"]; }
    }

    /// <summary>
    /// Gets the name of the member after <see cref="ImportScope"/> is resolved.
    /// </summary>
    public StreamIndexField ImportName {
      get { return (StreamIndexField) this["ImportName"]; }
    }

    /// <summary>
    /// Gets the module containing the member being reflected (platform invoke).
    /// </summary>
    public TableRowIndexField ImportScope {
      get { return (TableRowIndexField) this["ImportScope"]; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      AddField ("MappingFlags", new PInvokeAttributesField ());
      // MemberForwarded is a coded token; ImportScope indexes the ModuleRef table, and its width
      // depends on that table's row count.
      AddField ("MemberForwarded", new EncodedTokenField (MetadataEncodedToken.MemberForwarded, TableHeader));
      AddField ("ImportName", new StreamIndexField (MetadataStream.Strings, TableHeader));
      AddField ("ImportScope", new TableRowIndexField (MetadataTable.ModuleRef, TableHeader));
    }

    #endregion
  }
}
