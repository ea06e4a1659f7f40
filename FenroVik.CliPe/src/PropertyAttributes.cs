using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes possible attributes for metadata 'Property' table.
	/// </summary>
	[Flags]
	public enum PropertyAttributes : short
	{
		/// <summary>
		/// Independent single-bit flags that may appear together.
		/// </summary>
		SpecialName = 0x0200,
		RtSpecialName = 0x0400,
		HasDefault = 0x1000,
	}
}
