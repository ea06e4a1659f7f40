/*
 * An exception type with only a parameterless constructor, so it carries no message.
 */
using System;

namespace FenroVik.CliPe
{
    public class InvalidStreamIndexFieldSizeException : Exception
    {
        #region Construction
        public InvalidStreamIndexFieldSizeException() : base()
        {
        }
        #endregion
    }
}
