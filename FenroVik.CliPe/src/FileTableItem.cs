/*
 * Models one 'File' table row as named fields, read through the typed properties: a flags value,
 * then a file name and a hash, both held as heap indexes.
 */
namespace FenroVik.CliPe
{
	/// <summary>
	/// The <see cref="TableItemStructure"/>-derived class that represents a row in metadata 'File' table.
	/// </summary>
	public class FileTableItem : TableItemStructure
	{
		public FileAttributesField Flags
		{
			get
			{
				return (FileAttributesField)this["Flags"];
			}
		}

		public StreamIndexField Name
		{
			get
			{
				return (StreamIndexField)this["Name"];
			}
		}

		public StreamIndexField HashValue
		{
			get
			{
				return (StreamIndexField)this["HashValue"];
			}
		}

		protected override void OnRegisterFields()
		{
			AddField("Flags", new FileAttributesField());
			// Both heap indexes take the table header, whose HeapSizes bits choose 2- or 4-byte
			// widths.
			AddField("Name", new StreamIndexField(MetadataStream.Strings, TableHeader));
			AddField("HashValue", new StreamIndexField(MetadataStream.Blob, TableHeader));
		}
	}
}
