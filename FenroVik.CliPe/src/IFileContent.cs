using System.IO;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes a basic interface for file structures.
	/// </summary>
	public interface IFileContent
	{
		/// <summary>
		/// Position and Size are expressed in bytes within the file.
		/// </summary>
		int Position
		{
			get;
		}
		
		int Size
		{
			get;
		}

		void Read(BinaryReader reader);
	}
}
