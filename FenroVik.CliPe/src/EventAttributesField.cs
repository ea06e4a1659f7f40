using System;
using System.Text;

namespace FenroVik.CliPe
{
	/// <summary>
	/// The Int16-based <see cref="IField"/> that contains a <see cref="EventAttributes"/> value.
	/// Meant to be used in metadata tables.
	/// </summary>
	public class EventAttributesField : Int16Field, ITypedField<EventAttributes>, IField, IFileContent
	{
		public new EventAttributes Value
		{
			get
			{
				return (EventAttributes)base.Value;
			}
		}

		/// <summary>
		/// Lists each set flag followed by a space; an empty string means no known flag is set.
		/// </summary>
		public override string ToString()
		{
			StringBuilder r = new StringBuilder();

			if((Value & EventAttributes.SpecialName) != 0)
				r.Append("SpecialName ");

			if((Value & EventAttributes.RtSpecialName) != 0)
				r.Append("RtSpecialName ");

			return r.ToString();
		}
	}
}
