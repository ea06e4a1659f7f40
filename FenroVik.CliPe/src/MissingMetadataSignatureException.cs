using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// The exception that signalizes that metadata header of the file lacks 'signature' (STMAGIC).
	/// </summary>
	public class MissingMetadataSignatureException : Exception
	{		
		/// <summary>
		/// Thrown when the metadata header lacks its signature.
		/// </summary>
		public MissingMetadataSignatureException()
		{}
	}
}
