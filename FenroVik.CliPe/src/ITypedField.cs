namespace FenroVik.CliPe
{
	/// <summary>
	/// Raw-data field with known format.
	/// </summary>
	public interface ITypedField<TFieldType> : IField, IFileContent
	{
		/// <summary>
		/// Typed view of the same bytes as RawData.
		/// </summary>
		TFieldType Value
		{
			get;
		}
	}
}
