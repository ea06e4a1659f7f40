using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes possible flags for metadata 'MethodDef' table.
	/// </summary>
	[Flags]
	public enum MethodAttributes : short
	{
		// Member access
		MemberAccessMask = 0x0007,
		/// <summary>
		/// Zero: this cannot be detected with a bit test.
		/// </summary>
		CompilerControlled = 0x0000,   // Member not referenceable
		Private = 0x0001,   // Accessible only by the parent type
		FamilyAndAssembly = 0x0002,   // Accessible by sub-types only in this Assembly
		Assembly = 0x0003,   // Accessibly by anyone in the Assembly
		Family = 0x0004,   // Accessible only by type and sub-types
		FamilyOrAssembly = 0x0005,   // Accessible by sub-types anywhere, plus anyone in assembly
		Public = 0x0006,   // Accessibly by anyone who has visibility to this scope
		// end member access

		// method contract attributes
		Static = 0x0010,   // Defined on type, else per instance
		Final = 0x0020,   // Method may not be overridden
		Virtual = 0x0040,   // Method virtual
		HideBySig = 0x0080,   // Method hides by name+sig, else just by name

		// vtable layout mask
		VtableLayoutMask = 0x0100,
		/// <summary>
		/// ReuseSlot is zero and NewSlot fills the whole mask, so mask with VtableLayoutMask before
		/// comparing.
		/// </summary>
		ReuseSlot = 0x0000,   // The default vtable slot
		NewSlot = 0x0100,   // Method always gets a new slot in the vtable
		// end vtable layout mask

		// method implementation attributes
		Strict = 0x0200,   // Method can only be overridden if also accessible
		Abstract = 0x0400,   // Method does not provide an implementation
		SpecialName = 0x0800,   // Method is special
		// end method implementation attributes

		// Interop attributes
		PInvokeImpl = 0x2000,   // Implementation is forwarded through PInvoke.
		/// <summary>
		/// This flag lies inside the 0x000F range but outside MemberAccessMask, so it does not
		/// affect access.
		/// </summary>
		UnmanagedExport = 0x0008,   // Reserved: shall be zero for conforming implementations
		// end interop attributes

		// Additional flags
		RtSpecialName = 0x1000,   // CLI provides 'special' behavior, depending upon the name of the method
		HasSecurity = 0x4000,   // Method has security associate with it
		/// <summary>
		/// 0x8000 does not fit in a signed short, hence the negative literal.
		/// </summary>
		RequireSecurityObject = -32768    // Method calls another method containing security code
	}

}
