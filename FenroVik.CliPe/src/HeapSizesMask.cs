using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Provides bit flags for addressing stream sizes.
	/// Used in metadata '#~' stream header.
	/// </summary>
	[Flags]
	public enum HeapSizesMask : byte
	{
		/// <summary>
		/// A set bit means the heap's indexes are 4 bytes wide instead of 2.
		/// </summary>
		String = 1,
		Guid = 2,
		Blob = 4,
	}
}
