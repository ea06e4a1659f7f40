namespace FenroVik.CliPe {
  /// <summary>
  /// Represents a tiny method header: one byte holding the format in its low 2 bits and the code
  /// size in its upper 6 bits.
  /// </summary>
  public class MethodTinyHeader : MethodHeader {
    #region Properties

    /// <summary>
    /// Gets the byte that holds both the flags and the code size.
    /// </summary>
    public ByteField FlagsAndCodeSize {
      get { return (ByteField) this["FlagsAndCodeSize"]; }
    }

    /// <summary>
    /// Gets the flags of the method header.
    /// </summary>
    public override MethodFlags Flags {
      // Only the format bits are flags; the bits above them are the code size.
      get { return (MethodFlags) FlagsAndCodeSize.Value & MethodFlags.FormatMask; }
    }

    /// <summary>
    /// Gets the size, in bytes, of the executable CIL code the method contains.
    /// </summary>
    public override int CodeSize {
      get { return FlagsAndCodeSize.Value >> 2; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      AddField ("FlagsAndCodeSize", new ByteField ());
    }

    #endregion
  }
}
