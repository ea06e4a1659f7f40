using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// The exception that signalizes that Coff file header has invalid MachineType field.
	/// </summary>
	public class InvalidFileMachineException : Exception
	{
		/// <summary>
		/// Thrown when the machine type field is not one the reader accepts.
		/// </summary>
		public InvalidFileMachineException()
		{}
	}
}
