namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes an object with references to other file structures.
	/// </summary>
	public interface IFileStructureReference
	{
		/// <summary>
		/// Resolves this reference within the given image.
		/// </summary>
		FileStructure GetReferencedStructure(PeImage image);		
	}
}
