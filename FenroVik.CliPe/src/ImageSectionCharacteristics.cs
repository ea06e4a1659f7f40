using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Provides section characteristics bit flags.
	/// </summary>
	[Flags]
	public enum ImageSectionCharacteristics : int
	{
		/// <summary>
		/// Independent single-bit flags that may appear together.
		/// </summary>
		Code = 0x00000020,	// Section contains code
		InitializedData = 0x00000040,	// Section contains initialized data
		UninitializedData = 0x00000080,	// Section contains uninitialized data
		MemExecute = 0x20000000,	// Section can be executed as code
		MemRead = 0x40000000,	// Section can be read
		/// <summary>
		/// 0x80000000 does not fit in a signed int, so it is written in its negative form.
		/// </summary>
		MemWrite = -2147483648	// Section can be written to
	}
}
