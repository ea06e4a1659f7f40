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
      switch (Value & GenericParamAttributes.VarianceMask) {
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
      // Constraint bits are tested on their own, so combined constraints name each bit set. With
      // none set, nothing is printed after the label.
      if ((Value & GenericParamAttributes.ReferenceTypeConstraint) != 0) value.Append ("ReferenceTypeConstraint ");
      if ((Value & GenericParamAttributes.NotNullableValueTypeConstraint) != 0) value.Append ("NotNullableValueTypeConstraint ");
      if ((Value & GenericParamAttributes.DefaultConstructorConstraint) != 0) value.Append ("DefaultConstructorConstraint ");

      return value.ToString ();
    }

    #endregion
  }
}
