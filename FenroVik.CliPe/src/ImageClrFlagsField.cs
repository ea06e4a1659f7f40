namespace FenroVik.CliPe {
  /// <summary>
  /// Represents the flags of a CLR data directory structure.
  /// </summary>
  public class ImageClrFlagsField : Int32Field, ITypedField<ImageClrFlags> {
    #region Properties

    /// <summary>
    /// Gets the value of the structure.
    /// </summary>
    public new ImageClrFlags Value {
      // The raw 32-bit value is reinterpreted as the flag set without checking; bits with no named
      // member stay set and show up numerically in ToString.
      get { return (ImageClrFlags) base.Value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns a <see cref="string"/> that represents the structure.
    /// </summary>
    public override string ToString () {
      // Enum formatting lists named flags by name and falls back to the plain number when a bit
      // has no name.
      return Value.ToString ();
    }

    #endregion
  }
}
