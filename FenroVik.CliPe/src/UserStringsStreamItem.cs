/*
 * Describes one user string entry: a compressed length, the UTF-16 text and one extra byte. All
 * three are sized during reading, because the length is only known from the data.
 */
using System.IO;
using System.Text;

namespace FenroVik.CliPe
{
    public class UserStringsStreamItem : FileStructure
    {
        public CompressedIntegerField ByteLength     { get { return (CompressedIntegerField)this["ByteLength"];     } }
        public StringField            Data           { get { return (StringField)this["Data"];                      } }
        public Field                  AdditionalByte { get { return (Field)this["AdditionalByte"];                  } }


        protected override void OnRegisterFields()
        {
            AddField("ByteLength",     null);
            AddField("Data",           null);
            AddField("AdditionalByte", null);
        }

        protected override void OnBeforeReadField(string name, BinaryReader reader)
        {
            switch (name)
            {
                // We must manually parse the length of the user string,
                // because the count is compressed, and we don't know how much
                // space it takes before actually reading it
                case "ByteLength" :
                    // Peeks at the first byte and then steps back one byte. CompressedIntegerField
                    // is built from that byte while the stream stays at the start of the length.
                    byte raw = reader.ReadByte();
                    reader.BaseStream.Position -= 1;
                    this["ByteLength"] = new CompressedIntegerField(raw, false);
                    break;

                case "Data" :
                    // ByteLength counts the text plus the extra byte: 7 gives 6 text bytes (3
                    // UTF-16 characters) and 1 extra byte, and 0 gives no text and no extra byte.
                    // The text size is also checked against the bytes left in the stream.
                    int size = (ByteLength.Value > 0 ? ByteLength.Value-1 : 0);
                    if (size > reader.BaseStream.Length - reader.BaseStream.Position)
                        throw new InvalidDataException("User string length is out of range.");
                    this["Data"] = new StringField(size, Encoding.Unicode);
                    break;

                case "AdditionalByte" :
                    int len = (ByteLength.Value > 0 ? 1 : 0);
                    this["AdditionalByte"] = new Field(len);
                    break;

                default :
                    break;
            }
        }
    }
}
