using System;

namespace FenroVik.CliPe {
  /// <summary>
  /// Represents a 16-bit (2 byte) integer member.
  /// </summary>
  public class Int16Field : Field, ITypedField<Int16> {
    /// <summary>
    /// Initializes a new instance of the <see cref="Int16Field"/> class.
    /// </summary>
    public Int16Field () : base (2) {
    }

    #region Properties

    /// <summary>
    /// Gets the value of the field.
    /// </summary>
    public short Value { get { return BitConverter.ToInt16 (RawData, 0); } }

    #endregion

    #region Object Members

    /// <summary>
    /// Returns a <see cref="System.String"/> that represents the field.
    /// </summary>
    public override string ToString () {
      // Casting to ushort shows the raw bit pattern, so -1 prints as 0xFFFF, while the decimal
      // part shows the unsigned value too (65535).
      return string.Format ("0x{0:X4} ({0})", (ushort) Value);
    }

    #endregion

    #region IFormattable Members

    /// <summary>
    /// Formats the value of the current instance using the specified format.
    /// </summary>
    /// <param name="format">The format to use.</param>
    public string ToString (string format) {
      // The format overloads work on the signed value, so they can print negatives, unlike
      // ToString().
      return Value.ToString (format);
    }

    /// <summary>
    /// Returns a <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
    /// </summary>
    /// <param name="provider">An object that supplies culture-specific formatting information.</param>
    public string ToString (IFormatProvider provider) {
      return Value.ToString (provider);
    }

    /// <summary>
    /// Formats the value of the current instance using the specified format.
    /// </summary>
    /// <param name="format">The format to use.</param>
    /// <param name="provider">An object that supplies culture-specific formatting information.</param>
    public string ToString (string format, IFormatProvider provider) {
      return Value.ToString (format, provider);
    }

    #endregion
  }
}
