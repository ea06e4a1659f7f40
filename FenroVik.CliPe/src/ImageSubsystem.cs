using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes the subsystem field of the PE optional header.
	/// </summary>
	public enum ImageSubsystem : short
	{
		/// <summary>
		/// The two subsystems the reader accepts.
		/// </summary>
		WindowsGui = 2,
		WindowsCui = 3,
	}
}
