using System;

namespace FenroVik.CliPe {
  /// <summary>
  /// Represents a 32-bit (4 byte) integer member.
  /// </summary>
  public class Int32Field : Field, ITypedField<Int32> {
    /// <summary>
    /// Initializes a new instance of the <see cref="Int32Field"/> class.
    /// </summary>
    public Int32Field () : base (4) {
    }

    #region Properties

    /// <summary>
    /// Gets the value of the field.
    /// </summary>
    public int Value { get { return BitConverter.ToInt32 (RawData, 0); } }

    #endregion

    #region Object Members

    /// <summary>
    /// Returns a <see cref="System.String"/> that represents the field.
    /// </summary>
    public override string ToString () {
      // Casting to uint shows the raw bit pattern, as Int16Field does with ushort.
      return string.Format ("0x{0:X8} ({0})", (uint) Value);
    }

    #endregion
  }
}
