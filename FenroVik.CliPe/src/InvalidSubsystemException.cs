using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// The exception that signalizes that optional header has a subsystem other than GUI or console.
	/// </summary>
	public class InvalidSubsystemException : Exception
	{
		/// <summary>
		/// Thrown when the subsystem field is not one the reader accepts.
		/// </summary>
		public InvalidSubsystemException()
		{}
	}
}
