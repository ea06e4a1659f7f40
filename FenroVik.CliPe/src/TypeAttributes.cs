using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes possible flags for metadata 'TypeDef' and 'ExportedType' tables.
	/// </summary>
	[Flags]
	public enum TypeAttributes : int
	{
		// Visibility
		VisibilityMask = 0x00000007,
		/// <summary>
		/// Zero: this cannot be detected with a bit test.
		/// </summary>
		NotPublic = 0x00000000,
		Public = 0x00000001,
		NestedPublic = 0x00000002,
		NestedPrivate = 0x00000003,
		NestedFamily = 0x00000004,
		NestedAssembly = 0x00000005,
		NestedFamilyAndAssembly = 0x00000006,

		// Class layout
		LayoutMask = 0x00000018,
		SequentialLayout = 0x00000008,
		ExplicitLayout = 0x00000010,

		// Class semantics
		ClassSemanticsMask = 0x00000020,

		// Special semantics
		Abstract = 0x00000080,
		Sealed = 0x00000100,
		SpecialName = 0x00000400,

		// Implementation
		Import = 0x00001000,
		Serializable = 0x00002000,

		// String formatting
		StringFormatMask = 0x00030000,
		UnicodeClass = 0x00010000,
		AutoClass = 0x00020000,

		// Class initialization
		BeforeFieldInit = 0x00100000,

		// Additional flags
		RtSpecialName = 0x00000800,
		HasSecurity = 0x00040000,
	}
}
