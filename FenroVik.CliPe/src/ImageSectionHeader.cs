/*
 * Describes one section header. It holds an 8-byte ASCII name, six Int32Field sizes and positions,
 * two Int16Field counts and a characteristics field, registered in that order and fetched by name
 * through the properties.
 */
using System.Text;

namespace FenroVik.CliPe
{
    public class ImageSectionHeader : FileStructure
    {
        /// <summary>
        /// Width in bytes given to the Name field.
        /// </summary>
        private const int SizeOfName = 8;

        public StringField Name                 { get { return (StringField)this["Name"]; } }

        public Int32Field  VirtualSize          { get { return (Int32Field)this["VirtualSize"]; } }
        public Int32Field  VirtualAddress       { get { return (Int32Field)this["VirtualAddress"]; } }
        public Int32Field  SizeOfRawData        { get { return (Int32Field)this["SizeOfRawData"]; } }
        public Int32Field  PointerToRawData     { get { return (Int32Field)this["PointerToRawData"]; } }
        public Int32Field  PointerToRelocations { get { return (Int32Field)this["PointerToRelocations"]; } }
        public Int32Field  PointerToLinenumbers { get { return (Int32Field)this["PointerToLinenumbers"]; } }
        public Int16Field  NumberOfRelocations  { get { return (Int16Field)this["NumberOfRelocations"]; } }
        public Int16Field  NumberOfLinenumbers  { get { return (Int16Field)this["NumberOfLinenumbers"]; } }

        public ImageSectionCharacteristicsField Characteristics { get { return (ImageSectionCharacteristicsField)this["Characteristics"]; } }


        protected override void OnRegisterFields()
        {
            // StringField.Value decodes all 8 bytes, so a name shorter than 8 characters keeps its
            // padding bytes as characters in the returned string. Code comparing section names has
            // to allow for that.
            AddField("Name",                 new StringField(SizeOfName, Encoding.ASCII));
            AddField("VirtualSize",          new Int32Field());
            AddField("VirtualAddress",       new Int32Field());
            AddField("SizeOfRawData",        new Int32Field());
            AddField("PointerToRawData",     new Int32Field());
            AddField("PointerToRelocations", new Int32Field());
            AddField("PointerToLinenumbers", new Int32Field());
            AddField("NumberOfRelocations",  new Int16Field());
            AddField("NumberOfLinenumbers",  new Int16Field());
            AddField("Characteristics",      new ImageSectionCharacteristicsField());
        }
    }
}
