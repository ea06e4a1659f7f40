using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes possible attributes for metadata 'Event' table.
	/// </summary>
	[Flags]
	public enum EventAttributes : short
	{
		/// <summary>
		/// Both are single bits, tested independently.
		/// </summary>
		SpecialName = 0x0200,
		RtSpecialName = 0x0400,
	}
}
