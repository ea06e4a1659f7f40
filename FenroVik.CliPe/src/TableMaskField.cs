using System;

namespace FenroVik.CliPe {
  /// <summary>
  /// Represents a 64-bit (8 byte) mask with one bit per metadata table, bit n for table index n.
  /// </summary>
  public class TableMaskField : Field, ITypedField<Int64> {
    /// <summary>
    /// Initializes a new instance of the <see cref="TableMaskField"/> class.
    /// </summary>
    public TableMaskField () : base (8) {
    }

    #region Properties

    /// <summary>
    /// Gets the value of the field.
    /// </summary>
    public long Value { get { return BitConverter.ToInt64 (RawData, 0); } }

    #endregion

    #region Methods

    /// <summary>
    /// Tells whether the bit of the given table is set.
    /// </summary>
    /// <param name="table">The metadata table.</param>
    public bool Contains (MetadataTable table) {
      return (Value & ((long) 1 << table.Index)) != 0;
    }

    /// <summary>
    /// Returns a <see cref="System.String"/> that represents the field.
    /// </summary>
    public override string ToString () {
      return string.Format ("0x{0:X16}", Value);
    }

    #endregion
  }
}
