namespace FenroVik.CliPe {
  /// <summary>
  /// Represents an item structure in the ModuleRef table stream of a .NET image.
  /// </summary>
  public class ModuleRefTableItem : TableItemStructure {
    #region Properties

    /// <summary>
    /// Gets the name of the module, in the Strings stream.
    /// </summary>
    public StreamIndexField Name {
      get { return (StreamIndexField) this["Name"]; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      // Single Strings-stream index; its width comes from TableHeader.
      AddField ("Name", new StreamIndexField (MetadataStream.Strings, TableHeader));
    }

    #endregion
  }
}
