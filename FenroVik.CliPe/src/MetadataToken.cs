/*
 * Splits a 32-bit metadata token into a table, from the high byte, and a row index, from the low
 * 24 bits, and can pack them back.
 */
namespace FenroVik.CliPe
{
    public class MetadataToken
    {
        #region Properties
        public MetadataTable Table    { get; set; }
        public int           RowIndex { get; set; }
        #endregion


        public MetadataToken(int token)
        {
            // For example, 0x06000001 gives table index 6 and row 1.
            int tableIndex = (int)(token & 0xFF000000) >> 24;

            Table    = MetadataTable.GetByIndex(tableIndex);
            RowIndex = token & 0x00FFFFFF;
        }

        public int ToUInt32()
        {
            // RowIndex is masked to 24 bits, so an oversized row cannot spill into the table byte.
            return Table.Index << 24 | (RowIndex & 0x00FFFFFF);
        }

        public override string ToString()
        {
            return string.Format("{0}[{1}]", Table.Name, RowIndex);
        }
    }
}
