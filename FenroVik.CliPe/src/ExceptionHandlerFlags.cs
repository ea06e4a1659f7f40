using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes possible exception handler flags.
	/// </summary>
	[Flags]
	public enum ExceptionHandlerFlags : short
	{
		/// <summary>
		/// Exception is zero, so it is never found by a bit test.
		/// </summary>
		Exception = 0,
		Filter = 1,
		Finally = 2,
		Fault = 4,
	}
}
