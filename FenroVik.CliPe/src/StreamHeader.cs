/*
 * Reads one metadata stream header: an Int32 offset and size, then a null-terminated ASCII name
 * whose field length is found by scanning ahead before the read.
 */
using System.Text;
using System.IO;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes a metadata stream header (<see cref="FileStructure"/>-derived).
	/// </summary>
	public class StreamHeader : FileStructure
	{
		public Int32Field Offset
		{
			get
			{
				return (Int32Field)this["Offset"];
			}
		}

		public Int32Field Size
		{
			get
			{
				return (Int32Field)this["Size"];
			}
		}

		public StringField Name
		{
			get
			{
				return (StringField)this["Name"];
			}
		}

		protected override void OnRegisterFields()
		{
			AddField("Offset", new Int32Field());
			AddField("Size", new Int32Field());
			AddField("Name", null);
		}

		protected override void OnBeforeReadField(string name, BinaryReader reader)
		{
			switch(name)
			{
				case "Name":
					// The count starts at 1 to include the terminator, and rewinding by it puts
					// the stream back at the name's start. The length is then rounded up to a
					// multiple of 4, so "#~" (3 bytes) becomes 4 and "#Strings" (9 bytes) becomes
					// 12.
					int bytes = 1;
					while(reader.ReadByte() != 0)
						bytes ++;

					reader.BaseStream.Position -= bytes;

					if(bytes % 4 != 0)
						bytes += 4 - bytes % 4;

					this["Name"] = new StringField(bytes, Encoding.ASCII);
					break;
			}
		}
	}
}
