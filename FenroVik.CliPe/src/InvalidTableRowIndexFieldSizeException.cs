/*
 * Thrown by TableRowIndexField.RowIndex when the raw index is neither 2 nor 4 bytes.
 */
using System;

namespace FenroVik.CliPe
{
    public class InvalidTableRowIndexFieldSizeException : Exception
    {      
        #region Construction
        public InvalidTableRowIndexFieldSizeException() : base()
        {            
        }
        #endregion
    }
}
