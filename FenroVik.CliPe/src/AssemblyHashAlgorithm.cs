namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes possible assembly/file hashing algorithms.
	/// </summary>
	public enum AssemblyHashAlgorithm : int
	{
		None = 0,
		/// <summary>
		/// These values are stored as-is in a 32-bit metadata field.
		/// </summary>
		MD5 = 0x00008003,
		SHA1 = 0x00008004,
	}
}
