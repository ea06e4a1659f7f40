namespace FenroVik.CliPe {
  /// <summary>
  /// Thrown when a RID points to an item outside the boundaries of the corresponding table.
  /// </summary>
  public class InvalidTableIndexException : System.Exception {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="InvalidTableIndexException"/> class.
    /// </summary>
    public InvalidTableIndexException () {
    }

    #endregion
  }
}
