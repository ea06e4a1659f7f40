namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes a raw-data field.
	/// </summary>
	public interface IField : IFileContent
	{
		/// <summary>
		/// The bytes as they were read from the file.
		/// </summary>
		byte[] RawData
		{
			get;
		}
	}
}
