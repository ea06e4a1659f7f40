using System;

namespace FenroVik.CliPe {
  /// <summary>
  /// Represents an 8-bit (1 byte) unsigned integer member.
  /// </summary>
  public class ByteField : Field, ITypedField<Byte> {
    /// <summary>
    /// Initializes a new instance of the <see cref="ByteField"/> class.
    /// </summary>
    public ByteField () : base (1) {
    }

    #region Properties

    /// <summary>
    /// Gets the value of the field.
    /// </summary>
    public byte Value { get { return RawData[0]; } }

    #endregion

    #region Object Members

    /// <summary>
    /// Returns a <see cref="System.String"/> that represents the field.
    /// </summary>
    public override string ToString () {
      return string.Format ("0x{0:X2} ({0})", Value);
    }

    #endregion
  }
}
