namespace FenroVik.CliPe {
  /// <summary>
  /// Thrown when a specified method header's size is invalid.
  /// </summary>
  public class InvalidMethodHeaderSizeException : System.Exception {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="InvalidMethodHeaderSizeException"/> class.
    /// </summary>
    public InvalidMethodHeaderSizeException () {
    }

    #endregion
  }
}
