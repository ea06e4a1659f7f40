/*
 * Views a 16-bit field's value as ImageFileCharacteristics and prints it with the enum's own
 * ToString.
 */
namespace FenroVik.CliPe
{
    public class ImageFileCharacteristicsField : Int16Field, ITypedField<ImageFileCharacteristics>
    {
        #region Properties
        public new ImageFileCharacteristics Value { get { return (ImageFileCharacteristics)base.Value; } }
        #endregion


        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
