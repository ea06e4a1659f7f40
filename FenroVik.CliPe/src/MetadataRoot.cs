/*
 * Describes the metadata root header and checks it while reading. Signature must equal
 * MetadataSignature, and the version string and its padding are sized from VersionLength only when
 * they are reached. These two variable fields are registered as null placeholders and replaced in
 * OnBeforeReadField. VersionLength must therefore be read before them, which its earlier
 * registration provides.
 */
using System.IO;
using System.Text;

namespace FenroVik.CliPe
{
    public class MetadataRoot : FileStructure
    {
        #region Constants
        public const int MetadataSignature = 0x424A5342;
        #endregion


        #region Properties
        public Int32Field  Signature     { get { return (Int32Field)this["Signature"];     } }
        public Int16Field  MajorVersion  { get { return (Int16Field)this["MajorVersion"];  } }
        public Int16Field  MinorVersion  { get { return (Int16Field)this["MinorVersion"];  } }
        public Int32Field  Reserved      { get { return (Int32Field)this["Reserved"];      } }
        public Int32Field  VersionLength { get { return (Int32Field)this["VersionLength"]; } }
        public StringField VersionString { get { return (StringField)this["VersionString"]; } }
        public Field       VersionPadding { get { return (Field)this["VersionPadding"]; } }
        public Int16Field  Flags         { get { return (Int16Field)this["Flags"];         } }
        public Int16Field  Streams       { get { return (Int16Field)this["Streams"];       } }
        #endregion


        protected override void OnRegisterFields()
        {
            AddField("Signature",     new Int32Field());
            AddField("MajorVersion",  new Int16Field());
            AddField("MinorVersion",  new Int16Field());
            AddField("Reserved",      new Int32Field());
            AddField("VersionLength", new Int32Field());
            // The null placeholders hold these two names in their slots until OnBeforeReadField
            // swaps in real fields, once VersionLength is known.
            AddField("VersionString", null);
            AddField("VersionPadding", null);
            AddField("Flags",         new Int16Field());
            AddField("Streams",       new Int16Field());
        }

        protected override void OnBeforeReadField(string name, BinaryReader reader)
        {
            switch (name)
            {
                case "VersionString" :
                    // Rejects a negative length, or one longer than the bytes left in the stream,
                    // before a field of that size is created.
                    long remaining = reader.BaseStream.Length - reader.BaseStream.Position;
                    if (VersionLength.Value < 0 || VersionLength.Value > remaining)
                        throw new InvalidDataException("Metadata version length is out of range.");
                    this["VersionString"] = new StringField(VersionLength.Value, Encoding.UTF8);
                    break;

                case "VersionPadding" :
                    // Pads the version string to a multiple of 4 bytes: VersionLength 10 gives 10
                    // % 4 = 2, so 4 - 2 = 2 padding bytes, while 12 gives 0. VersionLength cannot
                    // be negative here, because it has already passed the VersionString check.
                    int size = VersionLength.Value % 4;
                    size = (size > 0 ? 4 - size : 0);
                    this["VersionPadding"] = new Field(size);
                    break;

                default :
                    break;
            }
        }

        protected override void OnAfterReadField(string name)
        {
            switch (name)
            {
                // The signature is tested right after it is read, so a wrong value fails before
                // the fields registered after it are read.
                case "Signature" :
                    if (Signature.Value != MetadataSignature)
                        throw new MissingMetadataSignatureException();
                    break;

                default :
                    break;
            }
        }
    }
}
