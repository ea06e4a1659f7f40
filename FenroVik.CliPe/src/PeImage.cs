using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace FenroVik.CliPe
{
    /// <summary>
    /// Represents an ECMA-335 PE image file.
    /// </summary>
    public class PeImage
    {
        /// <summary>
        /// Gets or sets the DOS header of the image file.
        /// </summary>
        public ImageDosHeader DosHeader { get; private set; }
        /// <summary>
        /// Gets or sets the PE header of the image file.
        /// </summary>
        public ImageFileHeader PeHeader { get; private set; }
        /// <summary>
        /// Gets or sets the optional header of the image file.
        /// </summary>
        public ImageOptionalHeader OptionalHeader { get; private set; }
        /// <summary>
        /// Gets or sets the data directories of the file.
        /// </summary>
        public ImageDataDirectory[] DataDirectories { get; private set; }
        /// <summary>
        /// Gets or sets the section headers of the file.
        /// </summary>
        public ImageSectionHeader[] SectionHeaders { get; private set; }
        /// <summary>
        /// Gets or sets the CLR header for the file.
        /// </summary>
        public ImageClrHeader ClrHeader { get; private set; }
        /// <summary>
        /// Gets or sets the metadata storage signature.
        /// </summary>
        public MetadataRoot MetadataRoot { get; private set; }
        /// <summary>
        /// Gets or sets the headers for the metadata streams.
        /// </summary>
        public StreamHeader[] StreamHeaders { get; private set; }
        /// <summary>
        /// Gets or sets the strings in the #Strings stream.
        /// </summary>
        public StringsStreamItem[] StringsStream { get; private set; }
        /// <summary>
        /// Gets or sets the strings in the #US stream.
        /// </summary>
        public UserStringsStreamItem[] UserStringsStream { get; private set; }
        /// <summary>
        /// Gets or sets the GUIDs in the #GUID stream.
        /// </summary>
        public GuidStreamItem[] GuidStream { get; private set; }
        /// <summary>
        /// Gets or sets the blobs in the #Blob stream.
        /// </summary>
        public BlobStreamItem[] BlobStream { get; private set; }
        /// <summary>
        /// Gets or sets the table header for the #~ stream.
        /// </summary>
        public MetadataTableHeader MetadataTableHeader { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public ModuleTableItem[] ModuleTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public TypeRefTableItem[] TypeRefTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public TypeDefTableItem[] TypeDefTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public FieldPtrTableItem[] FieldPtrTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public FieldTableItem[] FieldTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public MethodPtrTableItem[] MethodPtrTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public MethodDefTableItem[] MethodDefTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public ParamPtrTableItem[] ParamPtrTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public ParamTableItem[] ParamTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public InterfaceImplTableItem[] InterfaceImplTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public MemberRefTableItem[] MemberRefTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public ConstantTableItem[] ConstantTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public CustomAttributeTableItem[] CustomAttributeTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public FieldMarshalTableItem[] FieldMarshalTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public DeclSecurityTableItem[] DeclSecurityTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public ClassLayoutTableItem[] ClassLayoutTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public FieldLayoutTableItem[] FieldLayoutTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public StandAloneSigTableItem[] StandAloneSigTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public EventMapTableItem[] EventMapTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public EventPtrTableItem[] EventPtrTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public EventTableItem[] EventTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public PropertyMapTableItem[] PropertyMapTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public PropertyPtrTableItem[] PropertyPtrTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public PropertyTableItem[] PropertyTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public MethodSemanticsTableItem[] MethodSemanticsTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public MethodImplTableItem[] MethodImplTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public ModuleRefTableItem[] ModuleRefTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public TypeSpecTableItem[] TypeSpecTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public ImplMapTableItem[] ImplMapTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public FieldRvaTableItem[] FieldRvaTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public EncLogTableItem[] EncLogTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public EncMapTableItem[] EncMapTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public AssemblyTableItem[] AssemblyTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public AssemblyProcessorTableItem[] AssemblyProcessorTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public AssemblyOSTableItem[] AssemblyOSTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public AssemblyRefTableItem[] AssemblyRefTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public AssemblyRefProcessorTableItem[] AssemblyRefProcessorTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public AssemblyRefOSTableItem[] AssemblyRefOSTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public FileTableItem[] FileTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public ExportedTypeTableItem[] ExportedTypeTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public ManifestResourceTableItem[] ManifestResourceTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public NestedClassTableItem[] NestedClassTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public GenericParamTableItem[] GenericParamTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public MethodSpecTableItem[] MethodSpecTable { get; private set; }
        /// <summary>Gets or sets the table items.</summary>
        public GenericParamConstraintTableItem[] GenericParamConstraintTable { get; private set; }
        /// <summary>
        /// Gets or sets the method bodies, one for each MethodDef row that has a body.
        /// </summary>
        public Dictionary<MethodDefTableItem, MethodDefinition> MethodDefinitions { get; private set; }

        /// <summary>
        /// Clears the file structure properties.
        /// </summary>
        public void Clear()
        {
            DosHeader = null;
            PeHeader = null;
            OptionalHeader = null;
            DataDirectories = null;
            SectionHeaders = null;
            ClrHeader = null;
            MetadataRoot = null;
            StreamHeaders = null;
            StringsStream = null;
            UserStringsStream = null;
            GuidStream = null;
            BlobStream = null;
            MetadataTableHeader = null;
            ModuleTable = null;
            TypeRefTable = null;
            TypeDefTable = null;
            FieldPtrTable = null;
            FieldTable = null;
            MethodPtrTable = null;
            MethodDefTable = null;
            ParamPtrTable = null;
            ParamTable = null;
            InterfaceImplTable = null;
            MemberRefTable = null;
            ConstantTable = null;
            CustomAttributeTable = null;
            FieldMarshalTable = null;
            DeclSecurityTable = null;
            ClassLayoutTable = null;
            FieldLayoutTable = null;
            StandAloneSigTable = null;
            EventMapTable = null;
            EventPtrTable = null;
            EventTable = null;
            PropertyMapTable = null;
            PropertyPtrTable = null;
            PropertyTable = null;
            MethodSemanticsTable = null;
            MethodImplTable = null;
            ModuleRefTable = null;
            TypeSpecTable = null;
            ImplMapTable = null;
            FieldRvaTable = null;
            EncLogTable = null;
            EncMapTable = null;
            AssemblyTable = null;
            AssemblyProcessorTable = null;
            AssemblyOSTable = null;
            AssemblyRefTable = null;
            AssemblyRefProcessorTable = null;
            AssemblyRefOSTable = null;
            FileTable = null;
            ExportedTypeTable = null;
            ManifestResourceTable = null;
            NestedClassTable = null;
            GenericParamTable = null;
            MethodSpecTable = null;
            GenericParamConstraintTable = null;
            MethodDefinitions = null;
        }

        /// <summary>
        /// Reads the image from the specified binary reader.
        /// </summary>
        /// <param name="reader">The binary reader to read from.</param>
        public void Read(BinaryReader reader)
        {
            // Clearing first means a new read never keeps values from an earlier image. For a file
            // with no runtime header, everything past the section headers stays null.
            Clear();
            ReadFileHeaders(reader);
            // ClrHeader is null when data directory 14 is absent or has RVA 0. The metadata is
            // then skipped, so every stream and table property stays null.
            if (ClrHeader != null)
            {
                ReadMetadata(reader);
                // The bodies are read while the reader is still open; rows without one are left out,
                // and so are rows whose code type is not IL, as their RVA points at no IL body.
                MethodDefinitions = new Dictionary<MethodDefTableItem, MethodDefinition>();
                foreach (MethodDefTableItem item in MethodDefTable ?? new MethodDefTableItem[0])
                {
                    if ((item.ImplFlags.Value & MethodImplAttributes.CodeTypeMask) != MethodImplAttributes.IL)
                        continue;
                    MethodDefinition method = ReadMethodDefinitions(reader, item.Rva.Value);
                    if (method != null)
                        MethodDefinitions.Add(item, method);
                }
            }
        }

        /// <summary>
        /// Gets the structure instance for the item in the specified metadata stream.
        /// </summary>
        /// <param name="stream">The stream which contains the item to get.</param>
        /// <param name="itemIdOrOffset">The ID/offset of the item to get (internalized ID +1 for the Guid stream, absolute file offset for others).</param>
        /// <returns>A structure instance matching the item ID.</returns>
        public FileStructure GetStreamItem(MetadataStream stream, int itemIdOrOffset)
        {
            // GUID indexes are 1-based and 0 means "no GUID". For example, itemIdOrOffset 1
            // returns GuidStream[0]. Values of 0 or less, or past the end, fall through and end up
            // returning null, because the Guid stream is not handled by the lookup below.
            if (stream == MetadataStream.Guid && this.GuidStream != null && itemIdOrOffset > 0 && itemIdOrOffset <= this.GuidStream.Length)
                return this.GuidStream[itemIdOrOffset - 1];

            FileStructure[] items = null;
            if (stream == MetadataStream.Strings)
                items = this.StringsStream;
            else if (stream == MetadataStream.Blob)
                items = this.BlobStream;
            else if (stream == MetadataStream.UserStrings)
                items = this.UserStringsStream;
            if (items != null)
            {
                // pos counts bytes from the first item of the stream. An offset that lands on an
                // item's start matches that item. An offset inside a #Strings item is a shared
                // suffix of that string. Any other offset inside an item, or past the last one,
                // returns null.
                int pos = 0;
                foreach (FileStructure item in items)
                {
                    if (itemIdOrOffset == pos)
                        return item;
                    if (item is StringsStreamItem && itemIdOrOffset > pos && itemIdOrOffset < pos + ((IFileContent)item).Size)
                        return ((StringsStreamItem)item).GetSuffix(itemIdOrOffset - pos);
                    // Each item's Size is taken to be the number of bytes it took up when read, so
                    // the running sum gives the start of the next item. For example, with items of
                    // size 1, 4 and 6, the starts are 0, 1 and 5.
                    pos += ((IFileContent)item).Size;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the structure instance for the specified table ID and row ID.
        /// </summary>
        /// <param name="table">The item to get a structure instance for.</param>
        /// <param name="rowId">The row ID of the item.</param>
        /// <returns></returns>
        public TableItemStructure GetTableItem(MetadataTable table, int rowId)
        {
            TableItemStructure[] items = null;
            if (table == MetadataTable.Module)
                items = this.ModuleTable;
            else if (table == MetadataTable.TypeRef)
                items = this.TypeRefTable;
            else if (table == MetadataTable.TypeDef)
                items = this.TypeDefTable;
            else if (table == MetadataTable.FieldPtr)
                items = this.FieldPtrTable;
            else if (table == MetadataTable.Field)
                items = this.FieldTable;
            else if (table == MetadataTable.MethodPtr)
                items = this.MethodPtrTable;
            else if (table == MetadataTable.MethodDef)
                items = this.MethodDefTable;
            else if (table == MetadataTable.ParamPtr)
                items = this.ParamPtrTable;
            else if (table == MetadataTable.Param)
                items = this.ParamTable;
            else if (table == MetadataTable.InterfaceImpl)
                items = this.InterfaceImplTable;
            else if (table == MetadataTable.MemberRef)
                items = this.MemberRefTable;
            else if (table == MetadataTable.Constant)
                items = this.ConstantTable;
            else if (table == MetadataTable.CustomAttribute)
                items = this.CustomAttributeTable;
            else if (table == MetadataTable.FieldMarshal)
                items = this.FieldMarshalTable;
            else if (table == MetadataTable.DeclSecurity)
                items = this.DeclSecurityTable;
            else if (table == MetadataTable.ClassLayout)
                items = this.ClassLayoutTable;
            else if (table == MetadataTable.FieldLayout)
                items = this.FieldLayoutTable;
            else if (table == MetadataTable.StandAloneSig)
                items = this.StandAloneSigTable;
            else if (table == MetadataTable.EventMap)
                items = this.EventMapTable;
            else if (table == MetadataTable.EventPtr)
                items = this.EventPtrTable;
            else if (table == MetadataTable.Event)
                items = this.EventTable;
            else if (table == MetadataTable.PropertyMap)
                items = this.PropertyMapTable;
            else if (table == MetadataTable.PropertyPtr)
                items = this.PropertyPtrTable;
            else if (table == MetadataTable.Property)
                items = this.PropertyTable;
            else if (table == MetadataTable.MethodSemantics)
                items = this.MethodSemanticsTable;
            else if (table == MetadataTable.MethodImpl)
                items = this.MethodImplTable;
            else if (table == MetadataTable.ModuleRef)
                items = this.ModuleRefTable;
            else if (table == MetadataTable.TypeSpec)
                items = this.TypeSpecTable;
            else if (table == MetadataTable.ImplMap)
                items = this.ImplMapTable;
            else if (table == MetadataTable.FieldRva)
                items = this.FieldRvaTable;
            else if (table == MetadataTable.EncLog)
                items = this.EncLogTable;
            else if (table == MetadataTable.EncMap)
                items = this.EncMapTable;
            else if (table == MetadataTable.Assembly)
                items = this.AssemblyTable;
            else if (table == MetadataTable.AssemblyProcessor)
                items = this.AssemblyProcessorTable;
            else if (table == MetadataTable.AssemblyOS)
                items = this.AssemblyOSTable;
            else if (table == MetadataTable.AssemblyRef)
                items = this.AssemblyRefTable;
            else if (table == MetadataTable.AssemblyRefProcessor)
                items = this.AssemblyRefProcessorTable;
            else if (table == MetadataTable.AssemblyRefOS)
                items = this.AssemblyRefOSTable;
            else if (table == MetadataTable.File)
                items = this.FileTable;
            else if (table == MetadataTable.ExportedType)
                items = this.ExportedTypeTable;
            else if (table == MetadataTable.ManifestResource)
                items = this.ManifestResourceTable;
            else if (table == MetadataTable.NestedClass)
                items = this.NestedClassTable;
            else if (table == MetadataTable.GenericParam)
                items = this.GenericParamTable;
            else if (table == MetadataTable.MethodSpec)
                items = this.MethodSpecTable;
            else if (table == MetadataTable.GenericParamConstraint)
                items = this.GenericParamConstraintTable;
            // Row IDs are 1-based, as in metadata tokens. Row 0, a negative ID, an ID past the row
            // count, or a table that was not read (null array) all give null.
            if (items != null && rowId > 0 && rowId <= items.Length)
                return items[rowId - 1];
            return null;
        }

        public int RvaToFilePosition(int rva)
        {
            // A result of 0 means "no mapping". It is returned both when there are no section
            // headers and when no section contains the RVA, and callers then seek to the file
            // start.
            if (this.SectionHeaders == null)
                return 0;

            ImageSectionHeader sectionHeader = null;
            foreach (ImageSectionHeader header in this.SectionHeaders)
            {
                // The range is half-open, [VirtualAddress, VirtualAddress + VirtualSize). The loop
                // does not break, so if sections overlapped, the last matching header in table
                // order would win.
                if (rva >= header.VirtualAddress.Value && rva < header.VirtualAddress.Value + header.VirtualSize.Value)
                    sectionHeader = header;
            }
            if (sectionHeader == null)
                return 0;

            // The RVA's distance into the section is the same as its distance into the section's
            // raw data. For example, with VirtualAddress 0x2000, PointerToRawData 0x400 and rva
            // 0x2050, the result is 0x400 + 0x50 = 0x450.
            int rvaToStart = sectionHeader.VirtualAddress.Value;
            int sectionStart = sectionHeader.PointerToRawData.Value;
            return sectionStart + (rva - rvaToStart);
        }

        /// <summary>
        /// Reads the PE file headers of the image.
        /// </summary>
        /// <param name="reader">The binary reader to read from.</param>
        private void ReadFileHeaders(BinaryReader reader)
        {
            // get DOS header
            this.DosHeader = new ImageDosHeader();
            this.DosHeader.Read(reader);

            // go to PE header
            reader.BaseStream.Position = this.DosHeader.e_lfanew.Value;
            this.PeHeader = new ImageFileHeader();
            this.PeHeader.Read(reader);
            this.OptionalHeader = new ImageOptionalHeader();
            this.OptionalHeader.Read(reader);

            // The data directories are read straight after the optional header without seeking, so
            // the optional header read must leave the stream exactly at the first directory. This
            // check and the later ones throw EndOfStreamException before a large array is
            // allocated for a count that the remaining bytes cannot hold.
            EnsureAvailable(reader, this.OptionalHeader.NumberOfRvaAndSizes.Value);
            this.DataDirectories = new ImageDataDirectory[this.OptionalHeader.NumberOfRvaAndSizes.Value];
            for (int i = 0; i < this.OptionalHeader.NumberOfRvaAndSizes.Value; i++)
            {
                this.DataDirectories[i] = new ImageDataDirectory();
                this.DataDirectories[i].Read(reader);
            }
            // The section headers follow the data directories with no seek in between, so the
            // directory count read above must match what is in the file, or every section header
            // will be read from the wrong place.
            EnsureAvailable(reader, this.PeHeader.NumberOfSections.Value);
            this.SectionHeaders = new ImageSectionHeader[this.PeHeader.NumberOfSections.Value];
            for (int i = 0; i < this.PeHeader.NumberOfSections.Value; i++)
            {
                this.SectionHeaders[i] = new ImageSectionHeader();
                this.SectionHeaders[i].Read(reader);
            }

            // get CLR header
            this.ClrHeader = new ImageClrHeader();
            // Files with 14 or fewer directories have no runtime header entry and are treated as
            // plain PE files.
            ImageDataDirectory dataDir = this.DataDirectories.Length > 14 ? this.DataDirectories[14] : null; // the CLR header data directory
            int rvaToHeader = dataDir != null ? dataDir.VirtualAddress.Value : 0;
            if (rvaToHeader > 0)
            {
                // The CLR header is located through the section table, so the section headers must
                // be read before this point.
                int filePos = this.RvaToFilePosition(rvaToHeader);
                reader.BaseStream.Position = filePos;
                this.ClrHeader.Read(reader);
            }
            else
            {
                // A null ClrHeader is the signal Read uses to skip all metadata parsing.
                this.ClrHeader = null;
            }
        }

        /// <summary>
        /// Reads the metadata for the image.
        /// </summary>
        /// <param name="reader">The binary reader to read from.</param>
        private void ReadMetadata(BinaryReader reader)
        {
            this.MetadataRoot = new MetadataRoot();
            int rvaToMetadata = this.ClrHeader.MetaDataRva.Value;
            // If the metadata RVA falls outside every section, this gives 0, and the root is then
            // read from the start of the file.
            int filePos = RvaToFilePosition(rvaToMetadata);
            reader.BaseStream.Position = filePos;
            this.MetadataRoot.Read(reader);

            // The stream headers follow the metadata root directly, so the root read must leave
            // the stream positioned at the first header.
            EnsureAvailable(reader, this.MetadataRoot.Streams.Value);
            this.StreamHeaders = new StreamHeader[this.MetadataRoot.Streams.Value];
            for (int i = 0; i < this.MetadataRoot.Streams.Value; i++)
            {
                this.StreamHeaders[i] = new StreamHeader();
                this.StreamHeaders[i].Read(reader);
            }

            // read the #Strings stream, if any
            StreamHeader stringsHeader = this.FindStreamHeader(MetadataStream.Strings);
            if (stringsHeader != null)
            {
                List<StringsStreamItem> list = new List<StringsStreamItem>();
                // Stream offsets are relative to the file position of the metadata root, not to
                // the file start or to an RVA. The same base is used for every stream below.
                int fileStart = ((IFileContent)this.MetadataRoot).Position + stringsHeader.Offset.Value;
                reader.BaseStream.Position = fileStart;
                // A do-while always reads at least one item, even when the header gives a size of
                // 0. The loop stops as soon as the bytes consumed reach Size. An item that runs
                // past the end is kept whole, so the last item can overrun the declared size.
                do
                {
                    StringsStreamItem item = new StringsStreamItem();
                    item.Read(reader);
                    list.Add(item);
                } while (reader.BaseStream.Position - fileStart < stringsHeader.Size.Value);
                this.StringsStream = new StringsStreamItem[list.Count];
                list.CopyTo(this.StringsStream);
            }
            // read the #US stream, if any
            StreamHeader userStringsHeader = this.FindStreamHeader(MetadataStream.UserStrings);
            if (userStringsHeader != null)
            {
                List<UserStringsStreamItem> list = new List<UserStringsStreamItem>();
                int fileStart = ((IFileContent)this.MetadataRoot).Position + userStringsHeader.Offset.Value;
                reader.BaseStream.Position = fileStart;
                // The same pattern as #Strings: at least one item is read, and the loop ends once
                // the consumed bytes reach the declared size.
                do
                {
                    UserStringsStreamItem item = new UserStringsStreamItem();
                    item.Read(reader);
                    list.Add(item);
                } while (reader.BaseStream.Position - fileStart < userStringsHeader.Size.Value);
                this.UserStringsStream = new UserStringsStreamItem[list.Count];
                list.CopyTo(this.UserStringsStream);
            }
            // read the #GUID stream, if any
            StreamHeader guidHeader = this.FindStreamHeader(MetadataStream.Guid);
            if (guidHeader != null)
            {
                List<GuidStreamItem> list = new List<GuidStreamItem>();
                int fileStart = ((IFileContent)this.MetadataRoot).Position + guidHeader.Offset.Value;
                reader.BaseStream.Position = fileStart;
                // GUID items are collected in file order. Their array position plus one is the
                // index that GetStreamItem accepts.
                do
                {
                    GuidStreamItem item = new GuidStreamItem();
                    item.Read(reader);
                    list.Add(item);
                } while (reader.BaseStream.Position - fileStart < guidHeader.Size.Value);
                this.GuidStream = new GuidStreamItem[list.Count];
                list.CopyTo(this.GuidStream);
            }
            // read the #Blob stream, if any
            StreamHeader blobHeader = this.FindStreamHeader(MetadataStream.Blob);
            if (blobHeader != null)
            {
                List<BlobStreamItem> list = new List<BlobStreamItem>();
                int fileStart = ((IFileContent)this.MetadataRoot).Position + blobHeader.Offset.Value;
                reader.BaseStream.Position = fileStart;
                // Blob items are kept in file order. This is what lets GetStreamItem find a blob
                // by summing sizes from the stream start.
                do
                {
                    BlobStreamItem item = new BlobStreamItem();
                    item.Read(reader);
                    list.Add(item);
                } while (reader.BaseStream.Position - fileStart < blobHeader.Size.Value);
                this.BlobStream = new BlobStreamItem[list.Count];
                list.CopyTo(this.BlobStream);
            }
            // read the #~ stream, if any
            StreamHeader tableHeader = this.FindStreamHeader(MetadataStream.Tables);
            if (tableHeader != null)
            {
                // The tables start right after the #~ header. ReadMetadataTables depends on the
                // reader being left at the end of that header.
                int fileStart = ((IFileContent)this.MetadataRoot).Position + tableHeader.Offset.Value;
                reader.BaseStream.Position = fileStart;
                this.MetadataTableHeader = new MetadataTableHeader();
                this.MetadataTableHeader.Read(reader);
                this.ReadMetadataTables(reader);
            }
        }

        /// <summary>
        /// An RVA of 0 or less means the method has no body, so null is returned. A positive RVA
        /// outside every section maps to file position 0 and is still read from there.
        /// </summary>
        public MethodDefinition ReadMethodDefinitions(BinaryReader reader, int rva)
        {
            if (rva <= 0)
                return null;
            int pos = this.RvaToFilePosition(rva);
            reader.BaseStream.Position = pos;
            MethodDefinition method = new MethodDefinition();
            method.Read(reader);
            return method;
        }

        /// <summary>
        /// Reads all structures from the #~ metadata stream.
        /// </summary>
        /// <param name="reader"></param>
        private void ReadMetadataTables(BinaryReader reader)
        {
            // The reader is never repositioned between tables. The calls must therefore stay in
            // table-number order, matching how the rows are laid out one table after another in
            // the #~ stream. Reordering them, or skipping one that is present, shifts every later
            // table.
            ModuleTable = ReadMetadataTableItems<ModuleTableItem>(reader, MetadataTable.Module);
            TypeRefTable = ReadMetadataTableItems<TypeRefTableItem>(reader, MetadataTable.TypeRef);
            TypeDefTable = ReadMetadataTableItems<TypeDefTableItem>(reader, MetadataTable.TypeDef);
            FieldPtrTable = ReadMetadataTableItems<FieldPtrTableItem>(reader, MetadataTable.FieldPtr);
            FieldTable = ReadMetadataTableItems<FieldTableItem>(reader, MetadataTable.Field);
            MethodPtrTable = ReadMetadataTableItems<MethodPtrTableItem>(reader, MetadataTable.MethodPtr);
            MethodDefTable = ReadMetadataTableItems<MethodDefTableItem>(reader, MetadataTable.MethodDef);
            ParamPtrTable = ReadMetadataTableItems<ParamPtrTableItem>(reader, MetadataTable.ParamPtr);
            ParamTable = ReadMetadataTableItems<ParamTableItem>(reader, MetadataTable.Param);
            InterfaceImplTable = ReadMetadataTableItems<InterfaceImplTableItem>(reader, MetadataTable.InterfaceImpl);
            MemberRefTable = ReadMetadataTableItems<MemberRefTableItem>(reader, MetadataTable.MemberRef);
            ConstantTable = ReadMetadataTableItems<ConstantTableItem>(reader, MetadataTable.Constant);
            CustomAttributeTable = ReadMetadataTableItems<CustomAttributeTableItem>(reader, MetadataTable.CustomAttribute);
            FieldMarshalTable = ReadMetadataTableItems<FieldMarshalTableItem>(reader, MetadataTable.FieldMarshal);
            DeclSecurityTable = ReadMetadataTableItems<DeclSecurityTableItem>(reader, MetadataTable.DeclSecurity);
            ClassLayoutTable = ReadMetadataTableItems<ClassLayoutTableItem>(reader, MetadataTable.ClassLayout);
            FieldLayoutTable = ReadMetadataTableItems<FieldLayoutTableItem>(reader, MetadataTable.FieldLayout);
            StandAloneSigTable = ReadMetadataTableItems<StandAloneSigTableItem>(reader, MetadataTable.StandAloneSig);
            EventMapTable = ReadMetadataTableItems<EventMapTableItem>(reader, MetadataTable.EventMap);
            EventPtrTable = ReadMetadataTableItems<EventPtrTableItem>(reader, MetadataTable.EventPtr);
            EventTable = ReadMetadataTableItems<EventTableItem>(reader, MetadataTable.Event);
            PropertyMapTable = ReadMetadataTableItems<PropertyMapTableItem>(reader, MetadataTable.PropertyMap);
            PropertyPtrTable = ReadMetadataTableItems<PropertyPtrTableItem>(reader, MetadataTable.PropertyPtr);
            PropertyTable = ReadMetadataTableItems<PropertyTableItem>(reader, MetadataTable.Property);
            MethodSemanticsTable = ReadMetadataTableItems<MethodSemanticsTableItem>(reader, MetadataTable.MethodSemantics);
            MethodImplTable = ReadMetadataTableItems<MethodImplTableItem>(reader, MetadataTable.MethodImpl);
            ModuleRefTable = ReadMetadataTableItems<ModuleRefTableItem>(reader, MetadataTable.ModuleRef);
            TypeSpecTable = ReadMetadataTableItems<TypeSpecTableItem>(reader, MetadataTable.TypeSpec);
            ImplMapTable = ReadMetadataTableItems<ImplMapTableItem>(reader, MetadataTable.ImplMap);
            FieldRvaTable = ReadMetadataTableItems<FieldRvaTableItem>(reader, MetadataTable.FieldRva);
            EncLogTable = ReadMetadataTableItems<EncLogTableItem>(reader, MetadataTable.EncLog);
            EncMapTable = ReadMetadataTableItems<EncMapTableItem>(reader, MetadataTable.EncMap);
            AssemblyTable = ReadMetadataTableItems<AssemblyTableItem>(reader, MetadataTable.Assembly);
            AssemblyProcessorTable = ReadMetadataTableItems<AssemblyProcessorTableItem>(reader, MetadataTable.AssemblyProcessor);
            AssemblyOSTable = ReadMetadataTableItems<AssemblyOSTableItem>(reader, MetadataTable.AssemblyOS);
            AssemblyRefTable = ReadMetadataTableItems<AssemblyRefTableItem>(reader, MetadataTable.AssemblyRef);
            AssemblyRefProcessorTable = ReadMetadataTableItems<AssemblyRefProcessorTableItem>(reader, MetadataTable.AssemblyRefProcessor);
            AssemblyRefOSTable = ReadMetadataTableItems<AssemblyRefOSTableItem>(reader, MetadataTable.AssemblyRefOS);
            FileTable = ReadMetadataTableItems<FileTableItem>(reader, MetadataTable.File);
            ExportedTypeTable = ReadMetadataTableItems<ExportedTypeTableItem>(reader, MetadataTable.ExportedType);
            ManifestResourceTable = ReadMetadataTableItems<ManifestResourceTableItem>(reader, MetadataTable.ManifestResource);
            NestedClassTable = ReadMetadataTableItems<NestedClassTableItem>(reader, MetadataTable.NestedClass);
            GenericParamTable = ReadMetadataTableItems<GenericParamTableItem>(reader, MetadataTable.GenericParam);
            MethodSpecTable = ReadMetadataTableItems<MethodSpecTableItem>(reader, MetadataTable.MethodSpec);
            GenericParamConstraintTable = ReadMetadataTableItems<GenericParamConstraintTableItem>(reader, MetadataTable.GenericParamConstraint);
        }

        /// <summary>
        /// Returns null for a table the header marks as absent, so absent tables consume no bytes.
        /// A present table with zero rows gives an empty array.
        /// </summary>
        private TItemType[] ReadMetadataTableItems<TItemType>(BinaryReader reader, MetadataTable table) where TItemType: TableItemStructure, new()
        {
            MetadataTableHeader tableHeader = this.MetadataTableHeader;
            if (!tableHeader.IsTableValid(table))
                return null;

            int rowsCount = tableHeader.GetTableRowsCount(table);
            EnsureAvailable(reader, rowsCount);
            TItemType[] list = new TItemType[rowsCount];
            for (int i = 0; i < rowsCount; i++)
            {
                // Each row is created from the table header before it is read, so rows of the same
                // type can differ in layout between images.
                list[i] = TableItemStructure.CreateTableItem<TItemType>(tableHeader);
                list[i].Read(reader);
            }
            return list;
        }

        /// <summary>
        /// Gets the specified metadata stream.
        /// </summary>
        /// <param name="stream">The metadata stream to get.</param>
        /// <returns>An instance of the class <see cref="StreamHeader"/> representing the requested metadata stream.</returns>
        private StreamHeader FindStreamHeader(MetadataStream stream)
        {
            // StreamHeaders must already be set, which ReadMetadata does before any lookup. Names
            // are compared case-sensitively, and the first header with a matching name wins if
            // names repeat.
            foreach (StreamHeader item in this.StreamHeaders)
            {
                if (string.Compare(item.Name.Value, stream.Name) == 0)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Ensures that the stream holds at least one byte per item still to be read.
        /// </summary>
        /// <param name="reader">The binary reader to read from.</param>
        /// <param name="count">The number of items to be read.</param>
        private static void EnsureAvailable(BinaryReader reader, long count)
        {
            // This is a lower bound of one byte per item, not an exact size check. For example,
            // with 100 bytes left, a count of 1,000,000 throws, while a count of 80 passes even if
            // each item needs more bytes. A negative count also throws.
            if (count < 0 || count > reader.BaseStream.Length - reader.BaseStream.Position)
                throw new EndOfStreamException();
        }
    }
}
