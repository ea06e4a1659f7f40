/*
 * Describes one Assembly metadata table row: a hash algorithm field, four Int16Field version
 * parts, flags, a PublicKey index into the Blob stream, and Name and Culture indexes into the
 * Strings stream. Compared with AssemblyRefTableItem, it starts with HashAlgId, has PublicKey in
 * place of PublicKeyOrToken and has no HashValue.
 */
namespace FenroVik.CliPe
{
    public class AssemblyTableItem : TableItemStructure
    {
        public AssemblyHashAlgorithmField HashAlgId       { get { return (AssemblyHashAlgorithmField)this["HashAlgId"]; } }
        public Int16Field                 MajorVersion    { get { return (Int16Field)this["MajorVersion"];    } }
        public Int16Field                 MinorVersion    { get { return (Int16Field)this["MinorVersion"];    } }
        public Int16Field                 BuildNumber     { get { return (Int16Field)this["BuildNumber"];     } }
        public Int16Field                 RevisionNumber  { get { return (Int16Field)this["RevisionNumber"];  } }
        public AssemblyFlagsField         Flags           { get { return (AssemblyFlagsField)this["Flags"];   } }
        public StreamIndexField           PublicKey       { get { return (StreamIndexField)this["PublicKey"]; } }
        public StreamIndexField           Name            { get { return (StreamIndexField)this["Name"];      } }
        public StreamIndexField           Culture         { get { return (StreamIndexField)this["Culture"];   } }


        /// <summary>
        /// Fields are added in row order with HashAlgId first, so a field inserted in the middle
        /// shifts every later one. The three StreamIndexField entries all receive TableHeader.
        /// </summary>
        protected override void OnRegisterFields()
        {
            AddField("HashAlgId",       new AssemblyHashAlgorithmField());
            AddField("MajorVersion",    new Int16Field());
            AddField("MinorVersion",    new Int16Field());
            AddField("BuildNumber",     new Int16Field());
            AddField("RevisionNumber",  new Int16Field());
            AddField("Flags",           new AssemblyFlagsField());
            AddField("PublicKey",       new StreamIndexField(MetadataStream.Blob,    TableHeader));
            AddField("Name",            new StreamIndexField(MetadataStream.Strings, TableHeader));
            AddField("Culture",         new StreamIndexField(MetadataStream.Strings, TableHeader));
        }
    }
}
