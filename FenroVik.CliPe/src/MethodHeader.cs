namespace FenroVik.CliPe {
  /// <summary>
  /// Represents the base class for method headers.
  /// </summary>
  public abstract class MethodHeader : FileStructure {
    #region Properties

    /// <summary>
    /// Gets the flags of the method header.
    /// </summary>
    public abstract MethodFlags Flags { get; }

    /// <summary>
    /// Gets the size, in bytes, of the executable CIL code the method contains.
    /// </summary>
    public abstract int CodeSize { get; }

    #endregion
  }
}
