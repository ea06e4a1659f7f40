using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes the machine field of the PE file header.
	/// </summary>
	public enum ImageFileMachine : short
	{
		/// <summary>
		/// The only machine the reader accepts.
		/// </summary>
		I386 = 0x014C,
	}
}
