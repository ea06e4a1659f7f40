/*
 * Reads assemblies with PeImage from in-memory bytes and checks the result against reflection over
 * the same test assembly. Most tests change bytes at a field's Position, read the bytes again, and
 * expect a changed result or a given exception. Read is also used by the window tests to find file
 * offsets.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using FenroVik.CliPe;
using Xunit;

namespace FenroVik.CliPe.Tests
{
    public class PeImageTests
    {
        static readonly Assembly Self = typeof(PeImageTests).Assembly;

        /// <summary>
        /// Parses the whole image from memory, so changed bytes never touch the file on disk.
        /// </summary>
        internal static PeImage Read(byte[] bytes)
        {
            using (var reader = new BinaryReader(new MemoryStream(bytes)))
            {
                var image = new PeImage();
                image.Read(reader);
                return image;
            }
        }

        static PeImage ReadSelf()
        {
            return Read(File.ReadAllBytes(Self.Location));
        }

        static string Text(PeImage image, StreamIndexField index)
        {
            return index.GetReferencedStructure(image).ToString();
        }

        [Fact]
        public void ReadGivesWhatReflectionSays()
        {
            PeImage image = ReadSelf();

            // GUID heap entries are looked up through the Module row's Mvid index.
            var mvid = (GuidStreamItem)image.ModuleTable[0].Mvid.GetReferencedStructure(image);
            Assert.Equal(Self.ManifestModule.ModuleVersionId, mvid.Value.Value);
            Assert.Equal(Self.GetName().Name, Text(image, image.AssemblyTable[0].Name));

            // Names are compared row by row with what reflection resolves from the same token;
            // some of them point at a suffix shared with a longer string.
            Module module = Self.ManifestModule;
            for (int i = 0; i < image.TypeDefTable.Length; i++)
            {
                // Tokens hold the table in the top byte and a 1-based row below it; i = 0 gives
                // 0x02000001, the <Module> row.
                Type type = module.ResolveType(0x02000001 + i);
                Assert.Equal(type.Name, Text(image, image.TypeDefTable[i].TypeName));
                // Metadata stores an empty namespace for nested types, while reflection reports
                // the enclosing one; a null namespace compares as "".
                Assert.Equal(type.IsNested ? "" : type.Namespace ?? "", Text(image, image.TypeDefTable[i].TypeNamespace));
            }
            for (int i = 0; i < image.TypeRefTable.Length; i++)
                Assert.Equal(module.ResolveType(0x01000001 + i).Name, Text(image, image.TypeRefTable[i].TypeName));
            for (int i = 0; i < image.MethodDefTable.Length; i++)
                Assert.Equal(module.ResolveMethod(0x06000001 + i).Name, Text(image, image.MethodDefTable[i].Name));
        }

        [Fact]
        public void CodedTokenAndDetailStringResolveReferences()
        {
            PeImage image = ReadSelf();
            // The TypeDef row of this class, found through the name it resolves to.
            TypeDefTableItem row = image.TypeDefTable.Single(r => Text(image, r.TypeName) == nameof(PeImageTests));

            var baseType = (TypeRefTableItem)row.Extends.GetReferencedStructure(image);
            // Assert.Same: the coded index returns the shared MetadataTable.TypeRef instance.
            Assert.Same(MetadataTable.TypeRef, row.Extends.Table);
            Assert.Equal("Object", Text(image, baseType.TypeName));
            Assert.Equal("System", Text(image, baseType.TypeNamespace));

            string detail = row.GetDetailString(image);
            Assert.Contains(nameof(PeImageTests), detail);
            Assert.Contains("FenroVik.CliPe.Tests", detail);
            // The detail string lists the coded reference as Table[row].
            Assert.Contains("TypeRef[" + row.Extends.RowIndex + "]", detail);

            // A row that extends itself is expanded once and then listed without its references.
            byte[] bytes = File.ReadAllBytes(Self.Location);
            // Value 8 is row 2 with tag 0, which is TypeDef, so the second TypeDef row (row 2,
            // 1-based) refers to itself.
            BitConverter.GetBytes((short)(2 << 2)).CopyTo(bytes, image.TypeDefTable[1].Extends.Position);
            PeImage cyclic = Read(bytes);
            Assert.Contains("TypeDef[2]", cyclic.TypeDefTable[1].GetDetailString(cyclic));
        }

        [Fact]
        public void TokensAndCompressedIntegersDecode()
        {
            // 0x06 in the top byte is MethodDef, and the low 24 bits are row 0x102.
            var token = new MetadataToken(0x06000102);
            Assert.Same(MetadataTable.MethodDef, token.Table);
            Assert.Equal(0x102, token.RowIndex);
            Assert.Equal(0x06000102, token.ToUInt32());
            // A top byte that names no table throws.
            Assert.Throws<InvalidTableIndexException>(() => new MetadataToken(0x70000001));

            // One byte when the top bit is clear. 0x80 0x80 gives (0x80 & 0x3F) << 8 | 0x80 =
            // 0x80, and 0xC0 00 40 00 gives 0x4000: the width comes from the first byte, even when
            // a shorter form would do.
            Assert.Equal(0x03, CompressedInteger.DecompressUnsigned(new byte[] { 0x03 }));
            Assert.Equal(0x80, CompressedInteger.DecompressUnsigned(new byte[] { 0x80, 0x80 }));
            Assert.Equal(0x4000, CompressedInteger.DecompressUnsigned(new byte[] { 0xC0, 0x00, 0x40, 0x00 }));
            // A first byte with its top three bits set matches no width.
            Assert.Throws<InvalidCompressedIntegerException>(() => CompressedInteger.GetBytesCount(0xE0));
            // The low bit is the sign. 0x06 gives 6 >> 1 = 3; 0x7B gives 61, and sign-extending
            // from 6 bits gives -3; 0x80 0x01 gives 0, and sign-extending from 13 bits gives
            // -8192.
            Assert.Equal(3, CompressedInteger.DecompressSigned(new byte[] { 0x06 }));
            Assert.Equal(-3, CompressedInteger.DecompressSigned(new byte[] { 0x7B }));
            Assert.Equal(-8192, CompressedInteger.DecompressSigned(new byte[] { 0x80, 0x01 }));
        }

        [Fact]
        public void MetadataIsFoundThroughRvaAndUnusedTagIsRejected()
        {
            byte[] bytes = File.ReadAllBytes(Self.Location);
            PeImage image = Read(bytes);
            // Converting the CLR header's metadata RVA must give the file offset where the
            // metadata root was read.
            Assert.Equal(((IFileContent)image.MetadataRoot).Position, image.RvaToFilePosition(image.ClrHeader.MetaDataRva.Value));
            // GUID heap indexes are 1-based, so index 0 gives no entry.
            Assert.Null(image.GetStreamItem(MetadataStream.Guid, 0));

            // Tag 0 of CustomAttributeType names no table.
            bytes[image.CustomAttributeTable[0].Type.Position] &= 0xF8;
            Assert.Throws<InvalidEncodedTokenTableIndexException>(() => Read(bytes).CustomAttributeTable[0].Type.GetReferencedStructure(image));
        }

        [Fact]
        public void NativeMethodRowGetsNoBody()
        {
            byte[] bytes = File.ReadAllBytes(Self.Location);
            PeImage image = Read(bytes);
            // MethodDefinitions is keyed by the rows that got a body.
            MethodDefTableItem row = image.MethodDefinitions.Keys.First();
            int index = Array.IndexOf(image.MethodDefTable, row);

            // ImplFlags Native|Unmanaged, and an RVA that points at the entry-point stub's machine code.
            BitConverter.GetBytes((short)0x0005).CopyTo(bytes, row.ImplFlags.Position);
            BitConverter.GetBytes(image.OptionalHeader.AddressOfEntryPoint.Value).CopyTo(bytes, row.Rva.Position);
            PeImage altered = Read(bytes);

            Assert.DoesNotContain(altered.MethodDefinitions.Keys, r => r == altered.MethodDefTable[index]);
            // Only the changed row loses its body.
            Assert.Equal(image.MethodDefinitions.Count - 1, altered.MethodDefinitions.Count);
        }

        [Fact]
        public void NonPeFileIsRejected()
        {
            // Reading stops at e_magic, the first field, since these bytes do not start with the
            // DOS signature.
            Assert.Throws<MissingDosSignatureException>(() => Read(new byte[] { 0x23, 0x21, 0x2F, 0x62, 0x69, 0x6E }));
        }

        /// <summary>
        /// Each header field to corrupt, paired with the exception its check throws.
        /// </summary>
        public static TheoryData<string, Type> Alterations = new TheoryData<string, Type>
        {
            { "PeSignature", typeof(MissingPeSignatureException) },
            { "Machine", typeof(InvalidFileMachineException) },
            { "Magic", typeof(InvalidOptionalHeaderMagicException) },
            { "Subsystem", typeof(InvalidSubsystemException) },
            { "MetadataSignature", typeof(MissingMetadataSignatureException) },
        };

        [Theory]
        [MemberData(nameof(Alterations))]
        public void AlteredHeaderIsRejected(string field, Type expected)
        {
            byte[] bytes = File.ReadAllBytes(Self.Location);
            PeImage image = Read(bytes);
            Field target =
                field == "PeSignature" ? (Field)image.PeHeader.Signature :
                field == "Machine" ? image.PeHeader.Machine :
                field == "Magic" ? image.OptionalHeader.Magic :
                field == "Subsystem" ? image.OptionalHeader.Subsystem :
                (Field)image.MetadataRoot.Signature;
            // Flips bit 4 of the field's first byte so it no longer holds the value that was read
            // without error.
            bytes[target.Position] ^= 0x10;

            Assert.Throws(expected, () => Read(bytes));
        }
    }
}
