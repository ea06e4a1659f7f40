/*
 * Reads one ExportedType metadata row as five named fields, in the order they are registered. Each
 * property casts its registered field back to its own type. The widths of the heap and coded
 * indexes come from the table header.
 */
namespace FenroVik.CliPe
{
    /// <summary>
    /// One exported type row: flags, a hint into the defining module's TypeDef table, the name and
    /// namespace, then where the type is implemented.
    /// </summary>
    public class ExportedTypeTableItem : TableItemStructure
    {
        #region Properties
        public TypeAttributesField Flags          { get { return (TypeAttributesField)this["Flags"];        } }
        public Int32Field          TypeDefId      { get { return (Int32Field)this["TypeDefId"];             } }
        public StreamIndexField    TypeName       { get { return (StreamIndexField)this["TypeName"];        } }
        public StreamIndexField    TypeNamespace  { get { return (StreamIndexField)this["TypeNamespace"];   } }
        /// <summary>
        /// Its Table and RowIndex properties split the value into the tag and the row, and Table
        /// throws when the tag names no table.
        /// </summary>
        public EncodedTokenField   Implementation { get { return (EncodedTokenField)this["Implementation"]; } }
        #endregion


        /// <summary>
        /// TableHeader must already be set here, because EncodedTokenField's constructor asks it
        /// for the field width.
        /// </summary>
        protected override void OnRegisterFields()
        {
            AddField("Flags",          new TypeAttributesField());
            AddField("TypeDefId",      new Int32Field());
            AddField("TypeName",       new StreamIndexField(MetadataStream.Strings, TableHeader));
            AddField("TypeNamespace",  new StreamIndexField(MetadataStream.Strings, TableHeader));
            AddField("Implementation", new EncodedTokenField(MetadataEncodedToken.Implementation, TableHeader));
        }
    }
}
