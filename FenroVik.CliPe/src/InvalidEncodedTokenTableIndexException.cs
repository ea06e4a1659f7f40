namespace FenroVik.CliPe {
  /// <summary>
  /// Thrown when an encoded token refers to an invalid table index.
  /// </summary>
  public class InvalidEncodedTokenTableIndexException : System.Exception {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="InvalidEncodedTokenTableIndexException"/> class.
    /// </summary>
    public InvalidEncodedTokenTableIndexException () {
    }

    #endregion
  }
}
