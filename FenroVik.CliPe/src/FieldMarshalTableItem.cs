namespace FenroVik.CliPe {
  /// <summary>
  /// Represents an item structure in the FieldMarshal table stream of a .NET image.
  /// </summary>
  public class FieldMarshalTableItem : TableItemStructure {
    #region Properties

    /// <summary>
    /// Gets the field of the row.
    /// </summary>
    public EncodedTokenField Parent {
      get { return (EncodedTokenField) this["Parent"]; }
    }

    /// <summary>
    /// Gets the native description information to marshal the field.
    /// </summary>
    public StreamIndexField NativeType {
      get { return (StreamIndexField) this["NativeType"]; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      // Parent is a coded HasFieldMarshall token, so it may name more than fields; NativeType is a
      // Blob index.
      AddField ("Parent", new EncodedTokenField (MetadataEncodedToken.HasFieldMarshall, TableHeader));
      AddField ("NativeType", new StreamIndexField (MetadataStream.Blob, TableHeader));
    }

    #endregion
  }
}
