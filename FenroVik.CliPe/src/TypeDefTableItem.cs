/*
 * Declares the six columns of a TypeDef row: flags, two strings-heap indexes for name and
 * namespace, a TypeDefOrRef coded index for the base type, and row indexes into Field and
 * MethodDef. The typed properties return the registered fields cast to their concrete kinds.
 */
namespace FenroVik.CliPe
{
    /// <summary>
    /// One type definition row. FieldList and MethodList point at the first Field and MethodDef
    /// rows the type owns.
    /// </summary>
    public class TypeDefTableItem : TableItemStructure
    {
        #region Properties
        public TypeAttributesField Flags         { get { return (TypeAttributesField)this["Flags"];       } }
        public StreamIndexField    TypeName      { get { return (StreamIndexField)this["TypeName"];       } }
        public StreamIndexField    TypeNamespace { get { return (StreamIndexField)this["TypeNamespace"];  } }
        public EncodedTokenField   Extends       { get { return (EncodedTokenField)this["Extends"];       } }
        public TableRowIndexField  FieldList     { get { return (TableRowIndexField)this["FieldList"];    } }
        public TableRowIndexField  MethodList    { get { return (TableRowIndexField)this["MethodList"];   } }
        #endregion


        /// <summary>
        /// The order of the AddField calls is the column order of the row, so it must not be
        /// changed.
        /// </summary>
        protected override void OnRegisterFields()
        {
            AddField("Flags",         new TypeAttributesField());
            AddField("TypeName",      new StreamIndexField(MetadataStream.Strings, TableHeader));
            AddField("TypeNamespace", new StreamIndexField(MetadataStream.Strings, TableHeader));
            // Extends uses TypeDefOrRef, so its low 2 bits choose TypeDef, TypeRef or TypeSpec.
            AddField("Extends",       new EncodedTokenField(MetadataEncodedToken.TypeDefOrRef, TableHeader));
            AddField("FieldList",     new TableRowIndexField(MetadataTable.Field,     TableHeader));
            AddField("MethodList",    new TableRowIndexField(MetadataTable.MethodDef, TableHeader));
        }
    }
}
