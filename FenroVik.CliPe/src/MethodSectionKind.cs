using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes possible method section kinds.
	/// </summary>
	[Flags]
	public enum MethodSectionKind : byte
	{
		/// <summary>
		/// Kinds in the low bits combine with the FatFormat and MoreSects bits.
		/// </summary>
		Reserved = 0x00,
		EHTable = 0x01,
		OptILTable = 0x02,
		FatFormat = 0x40,
		MoreSects = 0x80,
	}
}
