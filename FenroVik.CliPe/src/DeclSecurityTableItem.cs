namespace FenroVik.CliPe {
  /// <summary>
  /// Represents an item structure in the DeclSecurity table stream of a .NET image.
  /// </summary>
  public class DeclSecurityTableItem : TableItemStructure {
    #region Properties

    /// <summary>
    /// Gets the action of the declarative security permission.
    /// </summary>
    public SecurityActionField Action {
      get { return (SecurityActionField) this["Action"]; }
    }

    /// <summary>
    /// Gets the target of the security action.
    /// </summary>
    public EncodedTokenField Parent {
      get { return (EncodedTokenField) this["Parent"]; }
    }

    /// <summary>
    /// Gets a byte-stream representation of the permission-set.
    /// </summary>
    public StreamIndexField PermissionSet {
      get { return (StreamIndexField) this["PermissionSet"]; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      // Order: a 16-bit action, a HasDeclSecurity coded parent, then a Blob index holding the
      // permission set.
      AddField ("Action", new SecurityActionField ());
      AddField ("Parent", new EncodedTokenField (MetadataEncodedToken.HasDeclSecurity, TableHeader));
      AddField ("PermissionSet", new StreamIndexField (MetadataStream.Blob, TableHeader));
    }

    #endregion
  }
}
