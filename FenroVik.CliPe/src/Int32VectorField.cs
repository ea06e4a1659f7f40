using System;
using System.Text;

namespace FenroVik.CliPe {
  /// <summary>
  /// Represents a vector field of 32-bit integers.
  /// </summary>
  public class Int32VectorField : Field, ITypedField<int[]> {
    /// <summary>
    /// Initializes a new instance of the <see cref="Int32VectorField"/> class.
    /// </summary>
    /// <param name="length">Number of elements in vector. Length in bytes is <b>4 x length</b>.</param>
    public Int32VectorField (int length) : base (4*length) {
    }

    #region Properties

    /// <summary>
    /// Gets  the value of the field.
    /// </summary>
    public int[] Value {
      get {
        // A trailing partial group of fewer than 4 bytes is ignored because integer division drops
        // it.
        int length = this.RawData.Length / 4;
        int[] value = new int[length];
        for (int i = 0; i < length; i++)
          value[i] = BitConverter.ToInt32 (RawData, i*4);

        return value;
      }
    }

    #endregion

    #region Object Members

    /// <summary>
    /// Returns a <see cref="System.String"/> that represents the field.
    /// </summary>
    public override string ToString () {
      // Returning early for an empty vector avoids indexing value[0] when there are no elements.
      if (RawData.Length == 0) return "";

      int[] value = Value;

      StringBuilder s = new StringBuilder ();
      s.Append (value[0]);

      for (int i = 1; i < value.Length; i++) {
        s.AppendFormat (", {0}", value[i]);
      }

      return s.ToString ();
    }

    #endregion

  }
}
