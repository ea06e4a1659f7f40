namespace FenroVik.CliPe {
  /// <summary>
  /// Represents an item structure in the Param table stream of a .NET image.
  /// </summary>
  public class ParamTableItem : TableItemStructure {
    #region Properties

    /// <summary>
    /// Gets the parameter flags.
    /// </summary>
    public ParamAttributesField Flags {
      get { return (ParamAttributesField) this["Flags"]; }
    }

    /// <summary>
    /// Gets the ordinal number of the parameter.
    /// </summary>
    public Int16Field Sequence {
      get { return (Int16Field) this["Sequence"]; }
    }

    /// <summary>
    /// Gets the name of the parameter.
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
      // Column order is Flags, Sequence, then a Strings index with variable width.
      AddField ("Flags", new ParamAttributesField ());
      AddField ("Sequence", new Int16Field ());
      AddField ("Name", new StreamIndexField (MetadataStream.Strings, TableHeader));
    }

    #endregion
  }
}
