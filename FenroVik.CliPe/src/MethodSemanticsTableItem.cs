/*
 * Models one 'MethodSemantics' row: a semantics flags field, a MethodDef row index, and a
 * HasSemantics coded token for the associated row. The two index fields take the table header,
 * whose row counts set their widths to 2 or 4 bytes.
 */
namespace FenroVik.CliPe
{
	/// <summary>
	/// The <see cref="TableItemStructure"/>-derived class that represents a row in metadata 'MethodSemantics' table.
	/// </summary>
	public class MethodSemanticsTableItem : TableItemStructure
	{
		public MethodSemanticsAttributesField Semantics
		{
			get
			{
				return (MethodSemanticsAttributesField)this["Semantics"];
			}
		}

		public TableRowIndexField Method
		{
			get
			{
				return (TableRowIndexField)this["Method"];
			}
		}

		public EncodedTokenField Association
		{
			get
			{
				return (EncodedTokenField)this["Association"];
			}
		}

		protected override void OnRegisterFields()
		{
			AddField("Semantics", new MethodSemanticsAttributesField());
			AddField("Method", new TableRowIndexField(MetadataTable.MethodDef, TableHeader));
			AddField("Association", new EncodedTokenField(MetadataEncodedToken.HasSemantics, TableHeader));
		}
	}
}
