using System;

namespace FenroVik.CliPe
{
	/// <summary>
	/// The Int32-based <see cref="IField"/> that contains method RVA information.
	/// Meant to be used in metadata tables.
	/// </summary>
	public class MethodRvaField : Int32Field
	{
	}
}
