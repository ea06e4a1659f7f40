using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Provides bit flags for 'flags' field in <see cref="ImageClrHeader"/>.
	/// </summary>
	[Flags]
	public enum ImageClrFlags : int
	{
		/// <summary>
		/// Single-bit flags that may appear together in the flags field.
		/// </summary>
		ILOnly = 1,
		Is32BitRequired = 2,
		ILLibrary = 4,
		StrongNameSigned = 8,
		NativeEntrypoint = 0x10,
		TrackDebugData = 0x00010000,
	}
}
