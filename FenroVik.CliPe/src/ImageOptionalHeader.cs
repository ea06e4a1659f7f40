/*
 * Describes the optional header as a fixed sequence of fields from Magic to NumberOfRvaAndSizes,
 * and checks two of them as they are read. Properties fetch fields by the names registered in
 * OnRegisterFields, so each key and its property must stay in step. OnAfterReadField receives the
 * name of each field just read and throws as soon as Magic or Subsystem holds a value it does not
 * accept. The structure ends at NumberOfRvaAndSizes and holds no data directory entries itself.
 */
namespace FenroVik.CliPe
{
    public class ImageOptionalHeader : FileStructure
    {
        #region Constants
        /// <summary>
        /// These are the Magic values for the 32-bit and 64-bit header forms. Only MagicHeader32
        /// passes OnAfterReadField, so a header carrying MagicHeader64 is rejected.
        /// </summary>
        public const short MagicHeader32 = 0x010B;
        public const short MagicHeader64 = 0x020B;
        #endregion

        
        #region Properties
        public Int16Field  Magic                  { get { return (Int16Field)this["Magic"]; } }
        public ByteField   MajorLinkerVersion     { get { return (ByteField)this["MajorLinkerVersion"]; } }
        public ByteField   MinorLinkerVersion     { get { return (ByteField)this["MinorLinkerVersion"]; } }
        public Int32Field  SizeOfCode             { get { return (Int32Field)this["SizeOfCode"]; } }
        public Int32Field  SizeOfInitializedData  { get { return (Int32Field)this["SizeOfInitializedData"]; } }
        public Int32Field  SizeOfUninitializedData { get { return (Int32Field)this["SizeOfUninitializedData"]; } }
        public Int32Field  AddressOfEntryPoint    { get { return (Int32Field)this["AddressOfEntryPoint"]; } }
        public Int32Field  BaseOfCode             { get { return (Int32Field)this["BaseOfCode"]; } }
        /// <summary>
        /// BaseOfData exists only in the 32-bit PE layout, and ImageBase is an Int32Field here;
        /// both match the only Magic value accepted.
        /// </summary>
        public Int32Field  BaseOfData             { get { return (Int32Field)this["BaseOfData"]; } }
        public Int32Field  ImageBase              { get { return (Int32Field)this["ImageBase"]; } }
        public Int32Field  SectionAlignment       { get { return (Int32Field)this["SectionAlignment"]; } }
        public Int32Field  FileAlignment          { get { return (Int32Field)this["FileAlignment"]; } }
        public Int16Field  MajorOperatingSystemVersion { get { return (Int16Field)this["MajorOperatingSystemVersion"]; } }
        public Int16Field  MinorOperatingSystemVersion { get { return (Int16Field)this["MinorOperatingSystemVersion"]; } }
        public Int16Field  MajorImageVersion      { get { return (Int16Field)this["MajorImageVersion"]; } }
        public Int16Field  MinorImageVersion      { get { return (Int16Field)this["MinorImageVersion"]; } }
        public Int16Field  MajorSubsystemVersion  { get { return (Int16Field)this["MajorSubsystemVersion"]; } }
        public Int16Field  MinorSubsystemVersion  { get { return (Int16Field)this["MinorSubsystemVersion"]; } }
        public Int32Field  Win32VersionValue      { get { return (Int32Field)this["Win32VersionValue"]; } }
        public Int32Field  SizeOfImage            { get { return (Int32Field)this["SizeOfImage"]; } }
        public Int32Field  SizeOfHeaders          { get { return (Int32Field)this["SizeOfHeaders"]; } }
        public Int32Field  CheckSum               { get { return (Int32Field)this["CheckSum"]; } }
        /// <summary>
        /// Subsystem is an ImageSubsystemField so that OnAfterReadField can compare it directly
        /// with ImageSubsystem values.
        /// </summary>
        public ImageSubsystemField  Subsystem     { get { return (ImageSubsystemField)this["Subsystem"]; } }
        public Int16Field  DllCharacteristics     { get { return (Int16Field)this["DllCharacteristics"]; } }
        public Int32Field  SizeOfStackReserve     { get { return (Int32Field)this["SizeOfStackReserve"]; } }
        public Int32Field  SizeOfStackCommit      { get { return (Int32Field)this["SizeOfStackCommit"]; } }
        public Int32Field  SizeOfHeapReserve      { get { return (Int32Field)this["SizeOfHeapReserve"]; } }
        public Int32Field  SizeOfHeapCommit       { get { return (Int32Field)this["SizeOfHeapCommit"]; } }
        public Int32Field  LoaderFlags            { get { return (Int32Field)this["LoaderFlags"]; } }
        public Int32Field  NumberOfRvaAndSizes    { get { return (Int32Field)this["NumberOfRvaAndSizes"]; } }
        #endregion

        
        /// <summary>
        /// Magic is registered first, so when fields are read in this order a wrong Magic stops
        /// reading before any later field is touched. Subsystem comes after CheckSum, and
        /// NumberOfRvaAndSizes is the last field.
        /// </summary>
        protected override void OnRegisterFields()
        {
            AddField("Magic",                    new Int16Field());
            AddField("MajorLinkerVersion",       new ByteField());
            AddField("MinorLinkerVersion",       new ByteField());
            AddField("SizeOfCode",               new Int32Field());
            AddField("SizeOfInitializedData",    new Int32Field());
            AddField("SizeOfUninitializedData",  new Int32Field());
            AddField("AddressOfEntryPoint",      new Int32Field());
            AddField("BaseOfCode",               new Int32Field());
            AddField("BaseOfData",               new Int32Field());
            AddField("ImageBase",                new Int32Field());
            AddField("SectionAlignment",         new Int32Field());
            AddField("FileAlignment",            new Int32Field());
            AddField("MajorOperatingSystemVersion", new Int16Field());
            AddField("MinorOperatingSystemVersion", new Int16Field());
            AddField("MajorImageVersion",        new Int16Field());
            AddField("MinorImageVersion",        new Int16Field());
            AddField("MajorSubsystemVersion",    new Int16Field());
            AddField("MinorSubsystemVersion",    new Int16Field());
            AddField("Win32VersionValue",        new Int32Field());
            AddField("SizeOfImage",              new Int32Field());
            AddField("SizeOfHeaders",            new Int32Field());
            AddField("CheckSum",                 new Int32Field());
            AddField("Subsystem",                new ImageSubsystemField());
            AddField("DllCharacteristics",       new Int16Field());                            
            AddField("SizeOfStackReserve",       new Int32Field());
            AddField("SizeOfStackCommit",        new Int32Field());
            AddField("SizeOfHeapReserve",        new Int32Field());
            AddField("SizeOfHeapCommit",         new Int32Field());
            AddField("LoaderFlags",              new Int32Field());
            AddField("NumberOfRvaAndSizes",      new Int32Field());
        }

        /// <summary>
        /// Each call checks only the field just named: the form "name != X || ..." lets the test
        /// pass for every other name. For "Magic", any value other than MagicHeader32 throws
        /// InvalidOptionalHeaderMagicException. For example, MagicHeader64 makes isValid false and
        /// the exception is thrown.
        /// </summary>
        protected override void OnAfterReadField(string name)
        {
            bool isValid = (name != "Magic" || Magic.Value == MagicHeader32);
            if (!isValid) throw new InvalidOptionalHeaderMagicException();

            // For "Subsystem", only WindowsGui and WindowsCui pass; any other value, such as a
            // native or driver subsystem, throws InvalidSubsystemException.
            isValid = (name != "Subsystem" || Subsystem.Value == ImageSubsystem.WindowsGui || Subsystem.Value == ImageSubsystem.WindowsCui);
            if (!isValid) throw new InvalidSubsystemException();
        }
    }
}
