/*
 * Describes one AssemblyRef metadata table row. It holds four Int16Field version parts, an
 * AssemblyFlagsField and four stream indexes: PublicKeyOrToken and HashValue point into the Blob
 * stream, Name and Culture into the Strings stream. Each property casts the field registered under
 * its own name, so a key renamed in OnRegisterFields without the matching property makes that
 * property's lookup fail.
 */
namespace FenroVik.CliPe
{
    public class AssemblyRefTableItem : TableItemStructure
    {
        public Int16Field         MajorVersion    { get { return (Int16Field)this["MajorVersion"];    } }
        public Int16Field         MinorVersion    { get { return (Int16Field)this["MinorVersion"];    } }
        public Int16Field         BuildNumber     { get { return (Int16Field)this["BuildNumber"];     } }
        public Int16Field         RevisionNumber  { get { return (Int16Field)this["RevisionNumber"];  } }
        public AssemblyFlagsField Flags           { get { return (AssemblyFlagsField)this["Flags"];   } }
        public StreamIndexField   PublicKeyOrToken { get { return (StreamIndexField)this["PublicKeyOrToken"]; } }
        public StreamIndexField   Name            { get { return (StreamIndexField)this["Name"];      } }
        public StreamIndexField   Culture         { get { return (StreamIndexField)this["Culture"];   } }
        public StreamIndexField   HashValue       { get { return (StreamIndexField)this["HashValue"]; } }


        /// <summary>
        /// Fields are registered in row order. Each stream index field is built with the stream it
        /// points into and with TableHeader.
        /// </summary>
        protected override void OnRegisterFields()
        {
            AddField("MajorVersion",    new Int16Field());
            AddField("MinorVersion",    new Int16Field());
            AddField("BuildNumber",     new Int16Field());
            AddField("RevisionNumber",  new Int16Field());
            AddField("Flags",           new AssemblyFlagsField());
            AddField("PublicKeyOrToken", new StreamIndexField(MetadataStream.Blob,    TableHeader));
            AddField("Name",            new StreamIndexField(MetadataStream.Strings, TableHeader));
            AddField("Culture",         new StreamIndexField(MetadataStream.Strings, TableHeader));
            AddField("HashValue",       new StreamIndexField(MetadataStream.Blob,    TableHeader));
        }
    }
}
