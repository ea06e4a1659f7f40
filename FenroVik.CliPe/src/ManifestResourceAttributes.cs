using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes possible resource visibility.
	/// </summary>
	[Flags]
	public enum ManifestResourceAttributes : int
	{
		/// <summary>
		/// Visibility is a value within this mask, not a set of independent bits.
		/// </summary>
		VisibilityMask = 0x7,
		Public = 0x001,		// The Resource is exported from the Assembly.
		Private = 0x002,	// The Resource is private to the Assembly.
	} 
}
