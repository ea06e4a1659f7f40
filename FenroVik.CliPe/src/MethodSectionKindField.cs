/*
 * Views a byte field's value as MethodSectionKind and prints it with the enum's own ToString.
 */
namespace FenroVik.CliPe
{
    public class MethodSectionKindField : ByteField, ITypedField<MethodSectionKind>
    {
        #region Properties
        public new MethodSectionKind Value { get { return (MethodSectionKind)base.Value; } }
        #endregion


        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
