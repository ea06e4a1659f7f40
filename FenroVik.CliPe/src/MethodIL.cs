using System;
using System.IO;

namespace FenroVik.CliPe {
  /// <summary>
  /// Represents a method CIL-code stream.
  /// </summary>
  public class MethodIL : FileStructure {
    #region Properties

    /// <summary>
    /// Gets the method header.
    /// </summary>
    public MethodHeader MethodHeader { get; private set; }

    /// <summary>
    /// Gets the stream of executable CIL code.
    /// </summary>
    public Field ILStream {
      get { return (Field) this["ILStream"]; }
    }

    /// <summary>
    /// Gets the optional padding. Totals 0 to 3 bytes.
    /// </summary>
    public Field Padding {
      get { return (Field) this["Padding"]; }
    }

    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="MethodIL"/> structure.
    /// </summary>
    /// <param name="header">The method header corresponding to the IL code.</param>
    public MethodIL (MethodHeader header) {
      // The header supplies both the code size and the padding length, so the IL body cannot be
      // laid out without it.
      if (header == null) throw new ArgumentNullException ();

      MethodHeader = header;
    }

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      // the code stream is created once its size can be compared to the backing stream
      AddField ("ILStream", null);

      // optional padding
      int padding = 0;
      // Pads the code up to a 4-byte boundary; for example a CodeSize of 13 gives 13 % 4 = 1, so 3
      // padding bytes.
      int mod4 = MethodHeader.CodeSize % 4;
      if (mod4 != 0) padding = 4 - mod4;
      AddField ("Padding", new Field (padding));
    }

    /// <summary>
    /// Called just before a field is read from an IO-binary.
    /// </summary>
    /// <param name="name">Name of the field being read.</param>
    /// <param name="reader">Reader of the backing stream.</param>
    protected override void OnBeforeReadField (string name, BinaryReader reader) {
      if (name == "ILStream") {
        int codeSize = MethodHeader.CodeSize;
        // Negative or oversized code sizes are rejected before allocation, so a bad header fails
        // as end-of-stream instead.
        if (codeSize < 0 || codeSize > reader.BaseStream.Length - reader.BaseStream.Position)
          throw new EndOfStreamException ();

        this["ILStream"] = new Field (codeSize);
      }
    }

  }
}
