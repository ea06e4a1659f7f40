namespace FenroVik.CliPe {
  /// <summary>
  /// Thrown when a PE optional header does not match the standard PE32 or PE32+ magic.
  /// </summary>
  public class InvalidOptionalHeaderMagicException : System.Exception {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="InvalidOptionalHeaderMagicException"/> class.
    /// </summary>
    public InvalidOptionalHeaderMagicException () {
    }

    #endregion
  }
}
