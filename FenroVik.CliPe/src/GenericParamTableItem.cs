namespace FenroVik.CliPe {
  /// <summary>
  /// Represents an item structure in the GenericParam table stream of a .NET image.
  /// </summary>
  public class GenericParamTableItem : TableItemStructure {
    #region Properties

    /// <summary>
    /// Gets a generic 16-bit number of the parameter.
    /// </summary>
    public Int16Field Number {
      get { return (Int16Field) this["Number"]; }
    }

    /// <summary>
    /// Gets the attribute flags of the parameter.
    /// </summary>
    public GenericParamAttributesField Flags {
      get { return (GenericParamAttributesField) this["Flags"]; }
    }

    /// <summary>
    /// Gets the parent storage of the parameter.
    /// </summary>
    public EncodedTokenField Owner {
      get { return (EncodedTokenField) this["Owner"]; }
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
      // Columns are read in this order: two 16-bit fields, then a coded owner token and a Strings
      // index whose widths depend on TableHeader.
      AddField ("Number", new Int16Field ());
      AddField ("Flags", new GenericParamAttributesField ());
      // Owner is a TypeOrMethodDef coded token, so it may name either a type or a method.
      AddField ("Owner", new EncodedTokenField (MetadataEncodedToken.TypeOrMethodDef, TableHeader));
      AddField ("Name", new StreamIndexField (MetadataStream.Strings, TableHeader));
    }

    #endregion
  }
}
