namespace FenroVik.CliPe {
  /// <summary>
  /// Represents the numbers and values of the machine field type of a CLR image.
  /// </summary>
  public class ImageFileMachineField : Int16Field, ITypedField<ImageFileMachine> {
    #region Properties

    /// <summary>
    /// Gets the value of the structure.
    /// </summary>
    public new ImageFileMachine Value {
      // The 16-bit field is cast to the enum without range checking.
      get { return (ImageFileMachine) base.Value; }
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
