namespace FenroVik.CliPe {
  /// <summary>
  /// Represents the numbers and values of the subsystem field type of a CLR image.
  /// </summary>
  public class ImageSubsystemField : Int16Field, ITypedField<ImageSubsystem> {
    #region Properties

    /// <summary>
    /// Gets the value of the structure.
    /// </summary>
    public new ImageSubsystem Value {
      // Cast to the subsystem enum without validation.
      get { return (ImageSubsystem) base.Value; }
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
