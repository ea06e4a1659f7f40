using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes possible attributes for metadata 'GenericParam' table.
	/// </summary>
	[Flags]
	public enum GenericParamAttributes : short
	{
		/// <summary>
		/// Each mask covers a multi-bit group. Mask the value with it first, then compare the
		/// result with that group's members.
		/// </summary>
		VarianceMask = 0x0003,
		None = 0x0000,
		Covariant = 0x0001,
		Contravariant = 0x0002,
		SpecialConstraintMask = 0x001C,
		ReferenceTypeConstraint = 0x0004,
		NotNullableValueTypeConstraint = 0x0008,
		DefaultConstructorConstraint = 0x0010,
	}
}
