/*
 * Thrown by MethodDefinition.Read when the header format bits are neither tiny nor fat.
 */
using System;

namespace FenroVik.CliPe
{
    public class InvalidMethodHeaderFormatException : Exception
    {
        #region Construction
        public InvalidMethodHeaderFormatException() : base()
        {
        }
        #endregion
    }
}
