namespace FenroVik.CliPe {
  /// <summary>
  /// Represents an item structure in the Property table stream of a .NET image.
  /// </summary>
  public class PropertyTableItem : TableItemStructure {
    #region Properties

    /// <summary>
    /// Gets the flags of the row item.
    /// </summary>
    public PropertyAttributesField Flags {
      get { return (PropertyAttributesField) this["Flags"]; }
    }

    /// <summary>
    /// Gets the name of the property.
    /// </summary>
    public StreamIndexField Name {
      get { return (StreamIndexField) this["Name"]; }
    }

    /// <summary>
    /// Gets the type of the property.
    /// </summary>
    public StreamIndexField Type {
      get { return (StreamIndexField) this["Type"]; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      // Type is a Blob index pointing to the property signature, not to a type row.
      AddField ("Flags", new PropertyAttributesField ());
      AddField ("Name", new StreamIndexField (MetadataStream.Strings, TableHeader));
      AddField ("Type", new StreamIndexField (MetadataStream.Blob, TableHeader));
    }

    #endregion
  }
}
