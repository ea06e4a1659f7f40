using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// The Int16-based <see cref="IField"/> that contains the action of a declarative security row.
	/// Meant to be used in metadata tables.
	/// </summary>
	public class SecurityActionField : Int16Field
	{
	}
}
