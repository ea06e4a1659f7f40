namespace FenroVik.CliPe {
  /// <summary>
  /// Represents the structure of a small exception handling clause.
  /// </summary>
  public class ExceptionHandlerClauseSmall : ExceptionHandlerClause {
    #region Properties

    /// <summary>
    /// Gets the flags of the exception handler clause.
    /// </summary>
    public ExceptionHandlerFlagsSmallField FlagsField {
      get { return (ExceptionHandlerFlagsSmallField) this["FlagsField"]; }
    }

    /// <summary>
    /// Gets the offset of the beginning of this handler, relative to the beginning of the current method body.
    /// </summary>
    public Int16Field TryOffset {
      get { return (Int16Field) this["TryOffset"]; }
    }

    /// <summary>
    /// Gets the code size, in bytes, of this block, relative to the beginning of the current method body.
    /// </summary>
    public ByteField TryLength {
      get { return (ByteField) this["TryLength"]; }
    }

    /// <summary>
    /// Gets the offset of the beginning of the exception handler, relative to the beginning of the current method body.
    /// </summary>
    public Int16Field HandlerOffset {
      get { return (Int16Field) this["HandlerOffset"]; }
    }

    /// <summary>
    /// Gets the code size, in bytes, of the exception handler.
    /// </summary>
    public ByteField HandlerLength {
      get { return (ByteField) this["HandlerLength"]; }
    }

    /// <summary>
    /// Gets the offset of the filter user code or the type token depending on the handler kind.
    /// </summary>
    public Int32Field ClassTokenOrFilterOffset {
      get { return (Int32Field) this["ClassTokenOrFilterOffset"]; }
    }

    /// <summary>
    /// Gets the kind of the exception handler.
    /// </summary>
    public override ExceptionHandlerFlags Flags {
      // The small-format flags are exposed through the shared base property, so callers need not
      // know which clause format was read.
      get { return FlagsField.Value; }
    }

    #endregion

    #region FileStructure Members

    /// <summary>
    /// Registers the fields of the structure.
    /// </summary>
    protected override void OnRegisterFields () {
      // The small clause layout is 2+2+1+2+1+4 = 12 bytes; registration order must follow it.
      AddField ("FlagsField", new ExceptionHandlerFlagsSmallField ());
      AddField ("TryOffset", new Int16Field ());
      AddField ("TryLength", new ByteField ());
      AddField ("HandlerOffset", new Int16Field ());
      AddField ("HandlerLength", new ByteField ());
      AddField ("ClassTokenOrFilterOffset", new Int32Field ());
    }

    #endregion
  }
}
