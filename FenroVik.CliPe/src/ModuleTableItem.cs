namespace FenroVik.CliPe {
  /// <summary>
  /// Represents an item structure in the Module table stream of a .NET image.
  /// </summary>
  public class ModuleTableItem : TableItemStructure {
    #region Properties

    /// <summary>
    /// Gets the generation number, meant to be a unique number for debugging.
    /// </summary>
    public Int16Field Generation {
      get { return (Int16Field) this["Generation"]; }
    }

    /// <summary>
    /// Gets the name of the file defining the implementation of the current module.
    /// </summary>
    public StreamIndexField Name {
      get { return (StreamIndexField) this["Name"]; }
    }

    /// <summary>
    /// Gets a GUID used to distinguish between two versions of the same module.
    /// </summary>
    public StreamIndexField Mvid {
      get { return (StreamIndexField) this["Mvid"]; }
    }

    /// <summary>
    /// Gets the EncId, currently always zero.
    /// </summary>
    public StreamIndexField EncId {
      get { return (StreamIndexField) this["EncId"]; }
    }

    /// <summary>
    /// Gets the EncBaseId, currently always zero.
    /// </summary>
    public StreamIndexField EncBaseId {
      get { return (StreamIndexField) this["EncBaseId"]; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      // Three of these columns are Guid-stream indexes, whose width depends on TableHeader like
      // the Strings index.
      AddField ("Generation", new Int16Field ());
      AddField ("Name", new StreamIndexField (MetadataStream.Strings, TableHeader));
      AddField ("Mvid", new StreamIndexField (MetadataStream.Guid, TableHeader));
      AddField ("EncId", new StreamIndexField (MetadataStream.Guid, TableHeader));
      AddField ("EncBaseId", new StreamIndexField (MetadataStream.Guid, TableHeader));
    }

    #endregion
  }
}
