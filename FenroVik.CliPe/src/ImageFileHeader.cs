namespace FenroVik.CliPe {
  /// <summary>
  /// Represents the header structure of a CLR-aware PE image file.
  /// </summary>
  public class ImageFileHeader : FileStructure {
    #region Constants

    /// <summary>
    /// PE Signature (0x4550), after DOS stub.
    /// </summary>
    public const int PeSignature = 0x4550;

    #endregion

    #region Properties

    /// <summary>
    /// Gets the signature of the PE image. The value should equal 'PE', as defined in <see cref="PeSignature"/>.
    /// </summary>
    public Int32Field Signature {
      get { return (Int32Field) this["Signature"]; }
    }

    /// <summary>
    /// Gets the machine the PE image has been compiled for.
    /// </summary>
    public ImageFileMachineField Machine {
      get { return (ImageFileMachineField) this["Machine"]; }
    }

    /// <summary>
    /// Gets the number of sections the image contains.
    /// </summary>
    public Int16Field NumberOfSections {
      get { return (Int16Field) this["NumberOfSections"]; }
    }

    /// <summary>
    /// Gets information about the file's creation.
    /// </summary>
    public Int32Field TimeDateStamp {
      get { return (Int32Field) this["TimeDateStamp"]; }
    }

    /// <summary>
    /// Gets the COFF Symbol Table Offset.
    /// </summary>
    public Int32Field PointerToSymbolTable {
      get { return (Int32Field) this["PointerToSymbolTable"]; }
    }

    /// <summary>
    /// Gets the number of entries in the COFF symbol table.
    /// </summary>
    public Int32Field NumberOfSymbols {
      get { return (Int32Field) this["NumberOfSymbols"]; }
    }

    /// <summary>
    /// Gets the optional header's byte-size.
    /// </summary>
    public Int16Field SizeOfOptionalHeader {
      get { return (Int16Field) this["SizeOfOptionalHeader"]; }
    }

    /// <summary>
    /// Gets the image file characteristics.
    /// </summary>
    public ImageFileCharacteristicsField Characteristics {
      get { return (ImageFileCharacteristicsField) this["Characteristics"]; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      // Fields are read in this order and must match the on-disk COFF header layout:
      // 4+2+2+4+4+4+2+2 bytes.
      AddField ("Signature", new Int32Field ());
      AddField ("Machine", new ImageFileMachineField ());
      AddField ("NumberOfSections", new Int16Field ());
      AddField ("TimeDateStamp", new Int32Field ());
      AddField ("PointerToSymbolTable", new Int32Field ());
      AddField ("NumberOfSymbols", new Int32Field ());
      AddField ("SizeOfOptionalHeader", new Int16Field ());
      AddField ("Characteristics", new ImageFileCharacteristicsField ());
    }

    /// <summary>
    /// Called right after a field is deserialized from an IO-stream.
    /// </summary>
    /// <param name="name">The name of the field just read.</param>
    protected override void OnAfterReadField (string name) {
      // Checked right after reading, so a file without the signature fails before any later field
      // is read.
      if (name == "Signature" && Signature.Value != PeSignature)
        throw new MissingPeSignatureException ();

      // Only I386 is accepted; images marked for any other machine are rejected at this point.
      if (name == "Machine" && Machine.Value != ImageFileMachine.I386)
        throw new InvalidFileMachineException ();
    }

    #endregion
  }
}
