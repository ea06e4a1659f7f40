/*
 * Views a 32-bit field's value as FileAttributes. ToString prints it with the enum's own
 * formatting rather than a custom layout.
 */
namespace FenroVik.CliPe
{
    public class FileAttributesField : Int32Field, ITypedField<FileAttributes>
    {
        #region Properties
        public new FileAttributes Value
        {
            get
            {
                return (FileAttributes)base.Value;
            }
        }
        #endregion


        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
