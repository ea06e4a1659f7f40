using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes possible implementation flags for metadata 'MethodDef' table.
	/// </summary>
	[Flags]
	public enum MethodImplAttributes : short
	{
		// Code type
		CodeTypeMask = 0x0003,
		/// <summary>
		/// Zero: this cannot be detected with a bit test.
		/// </summary>
		IL = 0x0000,
		Native = 0x0001,
		OptIL = 0x0002,

		// Managed or unmanaged
		ManagedMask = 0x0004,

		// Implementation info
		ForwardRef = 0x0010,
		PreserveSig = 0x0080,
		InternalCall = 0x1000,
		Synchronized = 0x0020,
		NoInlining = 0x0008,
	}
}
