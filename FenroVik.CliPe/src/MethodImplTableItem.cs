/*
 * Models one 'MethodImpl' row: a TypeDef row index for the class, then two MethodDefOrRef coded
 * tokens, one for the implementing body and one for the declaration it implements. All three
 * fields take the table header, which sizes their indexes.
 */
namespace FenroVik.CliPe
{
	/// <summary>
	/// The <see cref="TableItemStructure"/>-derived class that represents a row in metadata 'MethodImpl' table.
	/// </summary>
	public class MethodImplTableItem : TableItemStructure
	{
		public TableRowIndexField Class
		{
			get
			{
				return (TableRowIndexField)this["Class"];
			}
		}
		
		public EncodedTokenField MethodBody
		{
			get
			{
				return (EncodedTokenField)this["MethodBody"];
			}
		}

		public EncodedTokenField MethodDeclaration
		{
			get
			{
				return (EncodedTokenField)this["MethodDeclaration"];
			}
		}

		protected override void OnRegisterFields()
		{
			AddField("Class", new TableRowIndexField(MetadataTable.TypeDef, TableHeader));
			AddField("MethodBody", new EncodedTokenField(MetadataEncodedToken.MethodDefOrRef, TableHeader));
			AddField("MethodDeclaration", new EncodedTokenField(MetadataEncodedToken.MethodDefOrRef, TableHeader));
		}

	}
}
