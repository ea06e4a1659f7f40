using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes possible attributes for metadata 'Param' table.
	/// </summary>
	[Flags]
	public enum ParamAttributes : short
	{
		/// <summary>
		/// Independent single-bit flags that may appear together.
		/// </summary>
		In = 0x0001,
		Out = 0x0002,
		Optional = 0x0010,
		HasDefault = 0x1000,
		HasFieldMarshal = 0x2000,
	}
}
