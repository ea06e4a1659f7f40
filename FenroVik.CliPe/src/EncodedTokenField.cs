using System;

namespace FenroVik.CliPe
{
    /// <summary>
    /// A coded index into one of several metadata tables, 2 or 4 bytes wide as the table header
    /// decides: the low TagSize bits pick the table, the rest is the row.
    /// </summary>
    public class EncodedTokenField : Field, IFileStructureReference
    {
        #region Properties
        public MetadataEncodedToken EncodedToken { get; private set; }
        public int                  Value
        {
            get
            {
                switch (RawData.Length)
                {
                    case 2:
                        return BitConverter.ToUInt16(RawData, 0);

                    case 4:
                        return BitConverter.ToInt32(RawData, 0);

                    default:
                        throw new InvalidEncodedTokenFieldSizeException();
                }
            }
        }
        public MetadataTable        Table
        {
            get
            {
                int tag = Value & ((1 << EncodedToken.TagSize) - 1);

                // A tag past the list, or one the coded index leaves unused, names no table.
                if (tag >= EncodedToken.ReferencedTables.Length || EncodedToken.ReferencedTables[tag] == null)
                    throw new InvalidEncodedTokenTableIndexException();

                return EncodedToken.ReferencedTables[tag];
            }
        }
        public int                  RowIndex
        {
            get
            {
                // Shifted as unsigned, so a 4-byte value with its top bit set stays positive.
                return (int)((uint)Value >> EncodedToken.TagSize);
            }
        }
        #endregion


        public EncodedTokenField(MetadataEncodedToken encodedToken, MetadataTableHeader header) : base(header.GetEncodedTableIndexSize(encodedToken))
        {
            EncodedToken = encodedToken;
        }

        public FileStructure GetReferencedStructure(PeImage image)
        {
            return image.GetTableItem(Table, RowIndex);
        }

        public override string ToString()
        {
            return String.Format("{0}[{1}]", Table.Name, RowIndex);
        }
    }
}
