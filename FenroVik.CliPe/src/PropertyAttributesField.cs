using System.Text;

namespace FenroVik.CliPe {
  /// <summary>
  /// Represents the attribute field type of a property structure.
  /// </summary>
  public class PropertyAttributesField : Int16Field, ITypedField<PropertyAttributes> {
    #region Properties

    /// <summary>
    /// Gets the value of the structure.
    /// </summary>
    public new PropertyAttributes Value {
      get { return (PropertyAttributes) base.Value; }
    }

    #endregion

    /// <summary>
    /// Returns a <see cref="string"/> that represents the structure.
    /// </summary>
    public override string ToString () {
      StringBuilder value = new StringBuilder ();

      // Each flag set appends its name and a trailing space; with no flags set the result is an
      // empty string.
      if ((Value & PropertyAttributes.SpecialName) != 0) value.Append ("SpecialName ");
      if ((Value & PropertyAttributes.RtSpecialName) != 0) value.Append ("RtSpecialName ");
      if ((Value & PropertyAttributes.HasDefault) != 0) value.Append ("HasDefault ");

      return value.ToString ();
    }
  }
}
