namespace FenroVik.CliPe {
  /// <summary>
  /// Represents the widespread CLR element type field.
  /// </summary>
  public class ElementTypeField : ByteField, ITypedField<ElementType> {
    #region Properties

    /// <summary>
    /// Gets the value of the field.
    /// </summary>
    public new ElementType Value {
      // One byte reinterpreted as the element type; unnamed values pass through as numbers.
      get { return (ElementType) base.Value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns a <see cref="string"/> that represents this instance.
    /// </summary>
    public override string ToString () {
      return Value.ToString ();
    }

    #endregion
  }
}
