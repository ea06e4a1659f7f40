using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Int16-based <see cref="IField"/> that contains a <see cref="ExceptionHandlerFlags"/> value.
	/// Meant to be used in <see cref="MethodDefinition"/>.
	/// </summary>
	public class ExceptionHandlerFlagsSmallField : Int16Field, ITypedField<ExceptionHandlerFlags>, IField, IFileContent
	{
		public new ExceptionHandlerFlags Value
		{
			get
			{
				return (ExceptionHandlerFlags)base.Value;
			}
		}

		/// <summary>
		/// Being a flags enum, combined bits print as a comma-separated list. Exception is 0, so a
		/// zero value prints as "Exception".
		/// </summary>
		public override string ToString()
		{
			return Value.ToString();
		}
	}
}
