using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// The Int32-based <see cref="IField"/> that contains a <see cref="AssemblyHashAlgorithm"/> value.
	/// Meant to be used in metadata tables.
	/// </summary>
	public class AssemblyHashAlgorithmField : Int32Field, ITypedField<AssemblyHashAlgorithm>, IField, IFileContent
	{
		public new AssemblyHashAlgorithm Value
		{
			get
			{
				return (AssemblyHashAlgorithm)base.Value;
			}
		}

		/// <summary>
		/// A value outside the enum prints as its plain number.
		/// </summary>
		public override string ToString()
		{
			return Value.ToString();
		}
	}
}
