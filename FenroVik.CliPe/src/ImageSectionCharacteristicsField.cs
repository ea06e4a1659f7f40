namespace FenroVik.CliPe {
  /// <summary>
  /// Represents the numbers and values of the characteristics field type of a section header.
  /// </summary>
  public class ImageSectionCharacteristicsField : Int32Field, ITypedField<ImageSectionCharacteristics> {
    #region Properties

    /// <summary>
    /// Gets the value of the structure.
    /// </summary>
    public new ImageSectionCharacteristics Value {
      // The 32-bit characteristics are reinterpreted as flags; unnamed bits show up numerically
      // when printed.
      get { return (ImageSectionCharacteristics) base.Value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns a <see cref="string"/> that represents the structure.
    /// </summary>
    public override string ToString () {
      return Value.ToString ();
    }

    #endregion
  }
}
