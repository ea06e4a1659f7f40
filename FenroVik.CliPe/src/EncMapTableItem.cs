namespace FenroVik.CliPe {
  /// <summary>
  /// Represents an item structure in the EncMap table stream of a .NET image.
  /// </summary>
  public class EncMapTableItem : TableItemStructure {
    #region Properties

    /// <summary>
    /// Gets the token of the actual member.
    /// </summary>
    public Int32Field Token {
      get { return (Int32Field) this["Token"]; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      // The token is stored as a raw 32-bit value, not as a coded index.
      AddField ("Token", new Int32Field ());
    }

    #endregion
  }
}
