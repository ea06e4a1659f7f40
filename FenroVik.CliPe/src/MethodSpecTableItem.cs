namespace FenroVik.CliPe {
  /// <summary>
  /// Represents an item structure in the MethodSpec table stream of a .NET image.
  /// </summary>
  public class MethodSpecTableItem : TableItemStructure {
    #region Properties

    /// <summary>
    /// Gets the token of the generic method.
    /// </summary>
    public EncodedTokenField Method {
      get { return (EncodedTokenField) this["Method"]; }
    }

    /// <summary>
    /// Gets the index of the signature of the generic method instantiation.
    /// </summary>
    public StreamIndexField Instantiation {
      get { return (StreamIndexField) this["Instantiation"]; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      // Method is a MethodDefOrRef coded token; Instantiation indexes the blob holding the type
      // arguments.
      AddField ("Method", new EncodedTokenField (MetadataEncodedToken.MethodDefOrRef, TableHeader));
      AddField ("Instantiation", new StreamIndexField (MetadataStream.Blob, TableHeader));
    }

    #endregion
  }
}
