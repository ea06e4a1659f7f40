using System.IO;
using System.Text;

namespace FenroVik.CliPe
{
    /// <summary>
    /// One entry of the strings heap: UTF-8 text, then the terminating zero byte.
    /// </summary>
    public class StringsStreamItem : FileStructure
    {
        public StringField Data       { get { return (StringField)this["Data"];       } }
        public Field       Terminator { get { return (Field)this["Terminator"];       } }


        protected override void OnRegisterFields()
        {
            // The text length is only known once the terminator is found, so Data is created
            // while reading.
            AddField("Data",       null);
            AddField("Terminator", new Field(1));
        }

        protected override void OnBeforeReadField(string name, BinaryReader reader)
        {
            switch (name)
            {
                case "Data" :
                    int size = 0;
                    while (reader.ReadByte() != 0)
                        size ++;
                    // Step back so the text is read again by its own field, which leaves the
                    // terminator for the next one.
                    reader.BaseStream.Position -= size + 1;
                    this["Data"] = new StringField(size, Encoding.UTF8);
                    break;

                default :
                    break;
            }
        }

        /// <summary>
        /// Reads the string that starts inside this one, where an index points at a shared suffix.
        /// The positions of its fields count from the start of this item.
        /// </summary>
        public StringsStreamItem GetSuffix(int offset)
        {
            byte[] bytes = new byte[Data.Size + 1];
            Data.RawData.CopyTo(bytes, 0);
            BinaryReader reader = new BinaryReader(new MemoryStream(bytes));
            reader.BaseStream.Position = offset;
            StringsStreamItem suffix = new StringsStreamItem();
            suffix.Read(reader);
            return suffix;
        }

        /// <summary>
        /// The text itself, as shown for names in the tree.
        /// </summary>
        public override string ToString()
        {
            return Data.Value;
        }
    }
}
