/*
 * Reads 16-bit field flags as FieldAttributes and renders them as four labelled lines. The first
 * line is the visibility named by the access bits. The next holds the static, init-only, literal,
 * not-serialized and special-name flags, then comes the P/Invoke flag, and the last line holds the
 * remaining flags.
 */
using System.Text;

namespace FenroVik.CliPe
{
    public class FieldAttributesField : Int16Field, ITypedField<FieldAttributes>
    {
        #region Properties
        /// <summary>
        /// Reinterprets the base Int16Field value as FieldAttributes; the cast keeps every bit,
        /// including bits that ToString does not name.
        /// </summary>
        public new FieldAttributes Value { get { return (FieldAttributes)base.Value; } }
        #endregion


        public override string ToString()
        {
            StringBuilder str = new StringBuilder();

            str.Append("Visibility: ");

            // Only the bits under FieldAccessMask choose the visibility, so no other flag can
            // change it. A masked value that matches no case appends nothing after the label.
            switch (Value & FieldAttributes.FieldAccessMask)
            {
                case FieldAttributes.CompilerControlled :
                    str.Append("CompilerControlled");
                    break;

                case FieldAttributes.Private :
                    str.Append("Private");
                    break;

                case FieldAttributes.FamilyAndAssembly :
                    str.Append("FamilyAndAssembly");
                    break;

                case FieldAttributes.Assembly :
                    str.Append("Assembly");
                    break;

                case FieldAttributes.Family :
                    str.Append("Family");
                    break;

                case FieldAttributes.FamilyOrAssembly :
                    str.Append("FamilyOrAssembly");
                    break;

                case FieldAttributes.Public :
                    str.Append("Public");
                    break;
            }

            str.AppendLine();
            str.Append("Attributes: ");

            // Each set flag is appended with a trailing space, so a line with no set flags ends
            // right after its label, for example "Interop: ".
            if ((Value & FieldAttributes.Static)        != 0) str.Append("Static ");
            if ((Value & FieldAttributes.InitOnly)      != 0) str.Append("InitOnly ");
            if ((Value & FieldAttributes.Literal)       != 0) str.Append("Literal ");
            if ((Value & FieldAttributes.NotSerialized) != 0) str.Append("NotSerialized ");
            if ((Value & FieldAttributes.SpecialName)   != 0) str.Append("SpecialName ");

            str.AppendLine();
            str.Append("Interop: ");

            if ((Value & FieldAttributes.PInvokeImpl)   != 0) str.Append("PInvokeImpl ");

            str.AppendLine();
            str.Append("Additional Flags: ");

            // RTSpecialName is printed as RtSpecialName and HasFieldRVA as HasFieldRva. The last
            // line gets no line break after it.
            if ((Value & FieldAttributes.RTSpecialName) != 0) str.Append("RtSpecialName ");
            if ((Value & FieldAttributes.HasFieldMarshal) != 0) str.Append("HasFieldMarshal ");
            if ((Value & FieldAttributes.HasDefault) != 0) str.Append("HasDefault ");
            if ((Value & FieldAttributes.HasFieldRVA) != 0) str.Append("HasFieldRva ");

            return str.ToString();
        }
    }
}
