using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes possible file reference flags for metadata 'File' table.
	/// </summary>
	[Flags]
	public enum FileAttributes : int
	{
		/// <summary>
		/// Zero means no flag set, so it cannot be tested with a bitwise AND.
		/// </summary>
		ContainsMetaData = 0,
		ContainsNoMetaData = 1,
	}
}
