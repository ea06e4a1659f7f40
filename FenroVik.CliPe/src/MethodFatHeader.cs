namespace FenroVik.CliPe {
  /// <summary>
  /// Represents a fat method header.
  /// </summary>
  public class MethodFatHeader : MethodHeader {
    #region Properties

    /// <summary>
    /// Gets the flags part of the 16-bit flags and header size field.
    /// </summary>
    public ByteField FlagsLow {
      get { return (ByteField) this["FlagsLow"]; }
    }

    /// <summary>
    /// Gets the size, in bytes, of the header.
    /// </summary>
    public ByteField HeaderSizeAndFlagsHigh {
      get { return (ByteField) this["HeaderSizeAndFlagsHigh"]; }
    }

    /// <summary>
    /// Gets the maximum number of items the evaluation stack will contain while executing the method.
    /// </summary>
    public Int16Field MaxStack {
      get { return (Int16Field) this["MaxStack"]; }
    }

    /// <summary>
    /// Gets the size, in bytes, of the code.
    /// </summary>
    public Int32Field CodeSizeField {
      get { return (Int32Field) this["CodeSizeField"]; }
    }

    /// <summary>
    /// Gets the metadata token for a signature describing the layout of the local variables for the method.
    /// </summary>
    public Int32Field LocalVarSigToken {
      get { return (Int32Field) this["LocalVarSigToken"]; }
    }

    /// <summary>
    /// Gets the method header size, in bytes.
    /// </summary>
    public int HeaderSize {
      // The upper four bits of the second byte hold the header size in 4-byte units; for example
      // 0x30 >> 4 = 3, meaning 12 bytes.
      get { return HeaderSizeAndFlagsHigh.Value >> 4; }
    }

    /// <summary>
    /// Gets the flags of the method header.
    /// </summary>
    public override MethodFlags Flags {
      get {
        // merge the Size and Flags-high fields
        int highByte = HeaderSizeAndFlagsHigh.Value & 0x0F; // 00001111

        // The low nibble of the second byte becomes bits 8-11 of the flags. For example, with a
        // high nibble of 0x1 and a low byte of 0x13, the flags are 0x113.
        return (MethodFlags) ((highByte << 8) | FlagsLow.Value);
      }
    }

    /// <summary>
    /// Gets the size, in bytes, of the executable CIL code the method contains.
    /// </summary>
    public override int CodeSize {
      get { return CodeSizeField.Value; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {

      AddField ("FlagsLow", new ByteField ());
      AddField ("HeaderSizeAndFlagsHigh", new ByteField ());
      AddField ("MaxStack", new Int16Field ());
      AddField ("CodeSizeField", new Int32Field ());
      AddField ("LocalVarSigToken", new Int32Field ());

    }

    /// <summary>
    /// Called right after a field is deserialized from an IO-stream.
    /// </summary>
    /// <param name="name">The name of the field just read.</param>
    protected override void OnAfterReadField (string name) {
      switch (name) {
        case "FlagsLow":
          // Both low bits must be set, which marks the fat format; any other value means this is
          // not a fat header.
          if (((MethodFlags) FlagsLow.Value & MethodFlags.FormatMask) != MethodFlags.FatFormat)
            throw new InvalidMethodHeaderFormatException ();
          break;
        case "HeaderSizeAndFlagsHigh":
          // Only a size of 3 (12 bytes) is accepted, which matches the five fields registered
          // above: 1+1+2+4+4 bytes.
          if (HeaderSize != 3) // 12 bytes
            throw new InvalidMethodHeaderSizeException ();
          break;
        case "CodeSizeField":
          // A negative size would break the later IL and padding arithmetic, so it is rejected
          // here.
          if (CodeSizeField.Value < 0)
            throw new InvalidMethodHeaderFormatException ();
          break;
      }
    }

    #endregion
  }
}
