namespace FenroVik.CliPe {
  /// <summary>
  /// Thrown when a method section header's format is invalid.
  /// </summary>
  public class InvalidMethodSectionKindException : System.Exception {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="InvalidMethodSectionKindException"/> class.
    /// </summary>
    public InvalidMethodSectionKindException () {
    }

    #endregion
  }
}
