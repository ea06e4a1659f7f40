/*
 * Declares the three columns of a TypeRef row: a ResolutionScope coded index, then strings-heap
 * indexes for the name and namespace.
 */
namespace FenroVik.CliPe
{
    /// <summary>
    /// One type reference row: where the type is found, then its name and namespace.
    /// </summary>
    public class TypeRefTableItem : TableItemStructure
    {
        #region Properties
        public EncodedTokenField ResolutionScope { get { return (EncodedTokenField)this["ResolutionScope"]; } }
        public StreamIndexField  TypeName        { get { return (StreamIndexField)this["TypeName"];        } }
        public StreamIndexField  TypeNamespace   { get { return (StreamIndexField)this["TypeNamespace"];   } }
        #endregion


        protected override void OnRegisterFields()
        {
            // The 2-bit tag picks Module, ModuleRef, AssemblyRef or TypeRef, and tag 3 points at
            // another TypeRef row.
            AddField("ResolutionScope", new EncodedTokenField(MetadataEncodedToken.ResolutionScope, TableHeader));
            // Both name columns index the strings heap, through the same TableHeader.
            AddField("TypeName",        new StreamIndexField(MetadataStream.Strings, TableHeader));
            AddField("TypeNamespace",   new StreamIndexField(MetadataStream.Strings, TableHeader));
        }
    }
}
