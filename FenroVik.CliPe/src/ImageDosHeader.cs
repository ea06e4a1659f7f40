namespace FenroVik.CliPe {
  /// <summary>
  /// Represents the 64-byte MS-DOS header at the start of a PE image file.
  /// </summary>
  public class ImageDosHeader : FileStructure {
    #region Constants

    /// <summary>
    /// DOS Signature (0x5A4D), the bytes 'MZ'.
    /// </summary>
    public const short DosSignature = 0x5A4D;

    #endregion

    #region Properties

    /// <summary>
    /// Gets the signature of the DOS header. The value should equal 'MZ', as defined in <see cref="DosSignature"/>.
    /// </summary>
    public Int16Field e_magic {
      get { return (Int16Field) this["e_magic"]; }
    }

    /// <summary>
    /// Gets the file offset of the PE header.
    /// </summary>
    public Int32Field e_lfanew {
      get { return (Int32Field) this["e_lfanew"]; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      // Fields are read in this order and must match the on-disk layout: thirteen 16-bit values
      // after the signature, then reserved words and the PE header offset, 64 bytes in all.
      AddField ("e_magic", new Int16Field ());
      AddField ("e_cblp", new Int16Field ());
      AddField ("e_cp", new Int16Field ());
      AddField ("e_crlc", new Int16Field ());
      AddField ("e_cparhdr", new Int16Field ());
      AddField ("e_minalloc", new Int16Field ());
      AddField ("e_maxalloc", new Int16Field ());
      AddField ("e_ss", new Int16Field ());
      AddField ("e_sp", new Int16Field ());
      AddField ("e_csum", new Int16Field ());
      AddField ("e_ip", new Int16Field ());
      AddField ("e_cs", new Int16Field ());
      AddField ("e_lfarlc", new Int16Field ());
      AddField ("e_ovno", new Int16Field ());
      AddField ("e_res", new Field (8));
      AddField ("e_oemid", new Int16Field ());
      AddField ("e_oeminfo", new Int16Field ());
      AddField ("e_res2", new Field (20));
      AddField ("e_lfanew", new Int32Field ());
    }

    /// <summary>
    /// Called right after a field is deserialized from an IO-stream.
    /// </summary>
    /// <param name="name">The name of the field just read.</param>
    protected override void OnAfterReadField (string name) {
      // Checked right after reading, so a file that is not a PE image fails at its first field.
      if (name == "e_magic" && e_magic.Value != DosSignature)
        throw new MissingDosSignatureException ();
    }

    #endregion
  }
}
