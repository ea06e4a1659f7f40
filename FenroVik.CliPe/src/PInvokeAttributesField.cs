/*
 * Reads 16-bit P/Invoke flags as PInvokeAttributes and renders them as three labelled lines: the
 * character set, the calling convention, and then the NoMangle and SupportsLastError flags.
 */
using System.Text;

namespace FenroVik.CliPe
{
    public class PInvokeAttributesField : Int16Field, ITypedField<PInvokeAttributes>
    {
        #region Properties
        public new PInvokeAttributes Value { get { return (PInvokeAttributes)base.Value; } }
        #endregion


        public override string ToString()
        {
            StringBuilder str = new StringBuilder();

            str.Append("CharSet: ");

            // The character set is chosen from the bits under CharSetMask alone. A masked value
            // with no matching case appends nothing after the label.
            switch (Value & PInvokeAttributes.CharSetMask)
            {
                case PInvokeAttributes.CharSetNotSpec :
                    str.Append("CharSetNotSpec");
                    break;

                case PInvokeAttributes.CharSetAnsi :
                    str.Append("CharSetAnsi");
                    break;

                case PInvokeAttributes.CharSetUnicode :
                    str.Append("CharSetUnicode");
                    break;

                // When every bit of CharSetMask is set, the masked value equals the mask itself,
                // and that value is printed as CharSetAuto.
                case PInvokeAttributes.CharSetMask :
                    str.Append("CharSetAuto");
                    break;
            }

            str.AppendLine();
            str.Append("Calling convention: ");

            // The calling convention uses CallConvMask in the same way. A masked value that
            // matches none of the five cases leaves the label with nothing after it.
            switch (Value & PInvokeAttributes.CallConvMask)
            {
                case PInvokeAttributes.CallConvWinapi :
                    str.Append("CallConvWinapi");
                    break;

                case PInvokeAttributes.CallConvCdecl :
                    str.Append("CallConvCdecl");
                    break;

                case PInvokeAttributes.CallConvStdcall :
                    str.Append("CallConvStdcall");
                    break;

                case PInvokeAttributes.CallConvThiscall :
                    str.Append("CallConvThiscall");
                    break;

                case PInvokeAttributes.CallConvFastcall :
                    str.Append("CallConvFastcall");
                    break;
            }

            str.AppendLine();
            str.Append("Other: ");

            // Flags are appended with trailing spaces and no final line break. With neither flag
            // set, the result ends with "Other: ".
            if ((Value & PInvokeAttributes.NoMangle) != 0)           str.Append("NoMangle ");
            if ((Value & PInvokeAttributes.SupportsLastError) != 0)  str.Append("SupportsLastError ");

            return str.ToString();
        }
    }
}
