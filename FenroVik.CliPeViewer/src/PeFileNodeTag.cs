using System.IO;
using FenroVik.CliPe;

namespace FenroVik.CliPeViewer
{
	/// <summary>
	/// The tag of a file node: the file it shows and the image read from it.
	/// </summary>
	public class PeFileNodeTag
	{
		/// <summary>
		/// Gets the file the node shows.
		/// </summary>
		public FileInfo FileInfo { get; private set; }

		/// <summary>
		/// Gets the image read from the file.
		/// </summary>
		public PeImage PeImage { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="PeFileNodeTag"/> class.
		/// </summary>
		/// <param name="fileInfo">The file the node shows.</param>
		/// <param name="peImage">The image read from the file.</param>
		public PeFileNodeTag(FileInfo fileInfo, PeImage peImage)
		{
			this.FileInfo = fileInfo;
			this.PeImage = peImage;
		}
	}
}
