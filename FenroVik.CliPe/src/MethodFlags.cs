using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes possible method body flags.
	/// </summary>
	[Flags]
	public enum MethodFlags : short
	{
		/// <summary>
		/// Tiny and Fat are two-bit values within this mask; mask the value before comparing.
		/// </summary>
		FormatMask = 0x3,
		TinyFormat = 0x2,
		FatFormat = 0x3,
		InitLocals = 0x10,
		MoreSects = 0x8,
	}
}
