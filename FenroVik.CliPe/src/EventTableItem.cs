namespace FenroVik.CliPe {
  /// <summary>
  /// Represents an item structure in the Event table stream of a .NET image.
  /// </summary>
  public class EventTableItem : TableItemStructure {
    #region Properties

    /// <summary>
    /// Gets the flags of the event row.
    /// </summary>
    public EventAttributesField EventFlags {
      get { return (EventAttributesField) this["EventFlags"]; }
    }

    /// <summary>
    /// Gets the name of the event member.
    /// </summary>
    public StreamIndexField Name {
      get { return (StreamIndexField) this["Name"]; }
    }

    /// <summary>
    /// Gets the type of the event member.
    /// </summary>
    public EncodedTokenField EventType {
      get { return (EncodedTokenField) this["EventType"]; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      // The fixed 16-bit flags come first, then a Strings index and a TypeDefOrRef token whose
      // widths follow TableHeader.
      AddField ("EventFlags", new EventAttributesField ());
      AddField ("Name", new StreamIndexField (MetadataStream.Strings, TableHeader));
      AddField ("EventType", new EncodedTokenField (MetadataEncodedToken.TypeDefOrRef, TableHeader));
    }

    #endregion
  }
}
