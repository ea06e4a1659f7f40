using System;

namespace FenroVik.CliPe
{
    /// <summary>
    /// Exception that is thrown when DOS signature is invalid.
    /// </summary>
    public class MissingDosSignatureException : Exception
    {
        #region Construction
        /// <summary>
        /// Raised when the file does not begin with the expected DOS header signature.
        /// </summary>
        public MissingDosSignatureException() : base()
        {
        }
        #endregion
    }
}
