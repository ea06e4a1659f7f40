using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes possible flags for metadata 'Field' table.
	/// </summary>
	[Flags]
	public enum FieldAttributes : short
	{
		// Field access
		FieldAccessMask = 0x0007,
		/// <summary>
		/// Zero: this cannot be detected with a bit test.
		/// </summary>
		CompilerControlled = 0x0000,
		Private = 0x0001,
		FamilyAndAssembly = 0x0002,
		Assembly = 0x0003,
		Family = 0x0004,
		FamilyOrAssembly = 0x0005,
		Public = 0x0006,

		// Field contract attributes
		Static = 0x0010,
		InitOnly = 0x0020,
		Literal = 0x0040,
		NotSerialized = 0x0080,
		SpecialName = 0x0200,

		// Interop attributes
		PInvokeImpl = 0x2000,

		// Additional flags
		RTSpecialName = 0x0400,
		HasFieldMarshal = 0x1000,
		HasDefault = -32768,	// 0x8000 does not fit in a signed short
		HasFieldRVA = 0x0100,
	}
}
