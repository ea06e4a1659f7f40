using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// The exception that signalizes that encoded token field in <see cref="TableItemStructure"/> has invalid size.
	/// </summary>
	public class InvalidEncodedTokenFieldSizeException : Exception
	{
		/// <summary>
		/// Thrown when an encoded token field has a size the reader does not accept.
		/// </summary>
		public InvalidEncodedTokenFieldSizeException()
		{}
	}
}
