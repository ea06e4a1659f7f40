using System;

namespace FenroVik.CliPe {
  /// <summary>
  /// Represents a compressed integer member of 1, 2 or 4 bytes, as used in the metadata heaps.
  /// </summary>
  public class CompressedIntegerField : Field, ITypedField<Int32> {
    /// <summary>
    /// Initializes a new instance of the <see cref="CompressedIntegerField"/> class.
    /// </summary>
    /// <param name="firstByte">The first byte of the value, which gives its width.</param>
    /// <param name="signed">Whether the value is a signed compressed integer.</param>
    public CompressedIntegerField (byte firstByte, bool signed) : base (CompressedInteger.GetBytesCount (firstByte)) {
      Signed = signed;
    }

    #region Properties

    /// <summary>
    /// Gets whether the value is a signed compressed integer.
    /// </summary>
    public bool Signed { get; private set; }

    /// <summary>
    /// Gets the value of the field.
    /// </summary>
    public int Value {
      get { return Signed ? CompressedInteger.DecompressSigned (RawData) : CompressedInteger.DecompressUnsigned (RawData); }
    }

    #endregion

    #region Object Members

    /// <summary>
    /// Returns a <see cref="System.String"/> that represents the field.
    /// </summary>
    public override string ToString () {
      return Value.ToString ();
    }

    #endregion
  }
}
