namespace FenroVik.CliPe {
  /// <summary>
  /// Represents a generic exception handler flags (in fat format) field.
  /// </summary>
  public class ExceptionHandlerFlagsFatField : Int32Field, ITypedField<ExceptionHandlerFlags> {
    #region Properties

    /// <summary>
    /// Gets the value of the field.
    /// </summary>
    public new ExceptionHandlerFlags Value {
      // Only the low 16 bits of the 32-bit fat field are kept before being cast to the flag enum;
      // the upper bits are dropped.
      get { return (ExceptionHandlerFlags) (short) base.Value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns a <see cref="System.String"/> that represents the field.
    /// </summary>
    public override string ToString () {
      return Value.ToString ();
    }

    #endregion
  }
}
