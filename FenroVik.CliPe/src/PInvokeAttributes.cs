using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes possible flags for metadata 'ImplMap' table.
	/// </summary>
	[Flags]
	public enum PInvokeAttributes : short
	{
		NoMangle = 0x0001,

		// Character set
		CharSetMask = 0x0006,
		/// <summary>
		/// Zero: this cannot be detected with a bit test.
		/// </summary>
		CharSetNotSpec = 0x0000,
		CharSetAnsi = 0x0002,
		CharSetUnicode = 0x0004,

		SupportsLastError = 0x0040,

		// Calling convention
		CallConvMask = 0x0700,
		CallConvWinapi = 0x0100,
		CallConvCdecl = 0x0200,
		CallConvStdcall = 0x0300,
		CallConvThiscall = 0x0400,
		CallConvFastcall = 0x0500,
	}
}
