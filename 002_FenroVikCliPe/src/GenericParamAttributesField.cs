using System.Text;

namespace FenroVik.CliPe {
  /// <summary>
  /// Represents the flags of generic parameter structure.
  /// </summary>
  public class GenericParamAttributesField : Int16Field, ITypedField<GenericParamAttributes> {
    #region Properties

    /// <summary>
    /// Gets the value of the structure.
    /// </summary>
    public new GenericParamAttributes Value {
      get { return (GenericParamAttributes) base.Value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns a <see cref="string"/> that represents the structure.
    /// </summary>
    public override string ToString () {
      StringBuilder value = new StringBuilder ();

      value.Append ("Variance: ");
      // Variance is a value within a mask; a value with no named case leaves only the label.
      switch ((GenericParamAttributes) ((short) Value & (short) GenericParamAttributes.VarianceMask)) {
        case GenericParamAttributes.None:
          value.Append ("None");
          break;
        case GenericParamAttributes.Covariant:
          value.Append ("Covariant");
          break;
        case GenericParamAttributes.Contravariant:
          value.Append ("Contravariant");
          break;
      }
      value.AppendLine ();

      value.Append ("Constraint: ");
      // With no special constraint bits set, nothing is printed after the label. A combination of
      // constraint bits also matches no case and prints nothing.
      switch ((GenericParamAttributes) ((short) Value & (short) GenericParamAttributes.SpecialConstraintMask)) {
        case GenericParamAttributes.ReferenceTypeConstraint:
          value.Append ("ReferenceTypeConstraint");
          break;
        case GenericParamAttributes.NotNullableValueTypeConstraint:
          value.Append ("NotNullableValueTypeConstraint");
          break;
        case GenericParamAttributes.DefaultConstructorConstraint:
          value.Append ("DefaultConstructorConstraint");
          break;
      }

      return value.ToString ();
    }

    #endregion
  }
}
