using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// The Int16-based <see cref="IField"/> that contains the semantics of a 'MethodSemantics' row.
	/// Meant to be used in metadata tables.
	/// </summary>
	public class MethodSemanticsAttributesField : Int16Field
	{
	}
}
