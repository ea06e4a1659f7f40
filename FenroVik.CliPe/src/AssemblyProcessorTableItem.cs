namespace FenroVik.CliPe
{
	/// <summary>
	/// The <see cref="TableItemStructure"/>-derived class that represents a row in metadata 'AssemblyProcessor' table.
	/// </summary>
	public class AssemblyProcessorTableItem : TableItemStructure
	{		
		public Int32Field Processor
		{
			get
			{
				return (Int32Field)this["Processor"];
			}
		}

		/// <summary>
		/// The row has one 4-byte field.
		/// </summary>
		protected override void OnRegisterFields()
		{
			AddField("Processor", new Int32Field());
		}

	}
}
