/*
 * A field holding a row index into one metadata table. Its byte width is taken from the table
 * header, and it can fetch the row it points to from a PeImage.
 */
using System;

namespace FenroVik.CliPe
{
    public class TableRowIndexField : Field, IFileStructureReference
    {
        #region Properties
        public MetadataTable Table { get; private set; }
        public int           RowIndex
        {
            get
            {
                int value = 0;

                // A 2-byte index is read unsigned, so 0xFFFF gives 65535. A 4-byte index is read
                // as a signed Int32, and any other width throws.
                switch (RawData.Length)
                {
                    case 2:
                        value = BitConverter.ToUInt16(RawData, 0);
                        break;

                    case 4:
                        value = BitConverter.ToInt32(RawData, 0);
                        break;

                    default:
                        throw new InvalidTableRowIndexFieldSizeException();
                }

                return value;
            }
        }
        #endregion


        public TableRowIndexField(MetadataTable table, MetadataTableHeader header) : base(header.GetTableIndexSize(table))
        {
            if (table == null) throw new ArgumentNullException("table");

            Table = table;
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
