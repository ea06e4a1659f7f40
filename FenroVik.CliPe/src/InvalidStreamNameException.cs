namespace FenroVik.CliPe {
  /// <summary>
  /// Thrown when a .NET metadata stream name is invalid.
  /// </summary>
  public class InvalidStreamNameException : System.Exception {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="InvalidStreamNameException"/> class.
    /// </summary>
    public InvalidStreamNameException () {
    }

    #endregion
  }
}
