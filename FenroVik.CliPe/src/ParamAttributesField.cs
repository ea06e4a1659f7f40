/*
 * Views a 16-bit field's value as ParamAttributes and prints it with the enum's own ToString.
 */
namespace FenroVik.CliPe
{
    public class ParamAttributesField : Int16Field, ITypedField<ParamAttributes>
    {
        #region Properties
        public new ParamAttributes Value { get { return (ParamAttributes)base.Value; } }
        #endregion


        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
