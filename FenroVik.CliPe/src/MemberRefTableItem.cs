namespace FenroVik.CliPe {
  /// <summary>
  /// Represents an item structure in the MemberRef table stream of a .NET image.
  /// </summary>
  public class MemberRefTableItem : TableItemStructure {
    #region Properties

    /// <summary>
    /// Gets the member's parent storage.
    /// </summary>
    public EncodedTokenField Class {
      get { return (EncodedTokenField) this["Class"]; }
    }

    /// <summary>
    /// Gets the member's name.
    /// </summary>
    public StreamIndexField Name {
      get { return (StreamIndexField) this["Name"]; }
    }

    /// <summary>
    /// Gets the member's signature.
    /// </summary>
    public StreamIndexField Signature {
      get { return (StreamIndexField) this["Signature"]; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      // Registration order is the on-disk column order: parent token, then Strings index, then
      // Blob index. Reordering would misread every row.
      AddField ("Class", new EncodedTokenField (MetadataEncodedToken.MemberRefParent, TableHeader));
      // Index width (2 or 4 bytes) is decided by TableHeader for the Strings stream, not fixed
      // here.
      AddField ("Name", new StreamIndexField (MetadataStream.Strings, TableHeader));
      // The Blob index points at the member's signature bytes, not at the signature itself.
      AddField ("Signature", new StreamIndexField (MetadataStream.Blob, TableHeader));
    }

    #endregion
  }
}
