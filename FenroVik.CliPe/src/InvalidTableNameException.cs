namespace FenroVik.CliPe {
  /// <summary>
  /// Thrown when a .NET metadata table name is invalid.
  /// </summary>
  public class InvalidTableNameException : System.Exception {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="InvalidTableNameException"/> class.
    /// </summary>
    public InvalidTableNameException () {
    }

    #endregion
  }
}
