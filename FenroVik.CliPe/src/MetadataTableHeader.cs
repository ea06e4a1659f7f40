/*
 * Reads the '#~' stream header and answers sizing questions about the tables that follow it. The
 * Valid bit mask marks which tables are present, and Rows holds one count per set bit. A table's
 * count is found by counting the set bits below its index. HeapSizes and the row counts then
 * decide whether heap, table and coded indexes take 2 or 4 bytes.
 */
using System;
using System.IO;

namespace FenroVik.CliPe
{
	/// <summary>
	/// Describes metadata's '#~' stream.
	/// </summary>
	public class MetadataTableHeader : FileStructure
	{
		public Int32Field Reserved
		{
			get
			{
				return (Int32Field)this["Reserved"];
			}
		}

		public ByteField MajorVersion
		{
			get
			{
				return (ByteField)this["MajorVersion"];
			}
		}

		public ByteField MinorVersion
		{
			get
			{
				return (ByteField)this["MinorVersion"];
			}
		}

		public ByteField HeapSizes
		{
			get
			{
				return (ByteField)this["HeapSizes"];
			}
		}

		public ByteField Reserved2
		{
			get
			{
				return (ByteField)this["Reserved2"];
			}
		}

		public TableMaskField Valid
		{
			get
			{
				return (TableMaskField)this["Valid"];
			}
		}

		public TableMaskField Sorted
		{
			get
			{
				return (TableMaskField)this["Sorted"];
			}
		}

		public Int32VectorField Rows
		{
			get
			{
				return (Int32VectorField)this["Rows"];
			}
		}

		protected override void OnRegisterFields()
		{
			AddField("Reserved", new Int32Field());
			AddField("MajorVersion", new ByteField());
			AddField("MinorVersion", new ByteField());
			AddField("HeapSizes", new ByteField());
			AddField("Reserved2", new ByteField());
			AddField("Valid", new TableMaskField());
			AddField("Sorted", new TableMaskField());
			// Rows stays a placeholder until Valid has been read, because its length depends on
			// Valid.
			AddField("Rows", null);
		}

		protected override void OnBeforeReadField(string name, BinaryReader reader)
		{
			switch(name)
			{
				case "Rows":
					// Holds one Int32 per present table: Valid 0x17 has four set bits, so four
					// counts are read.
					this["Rows"] = new Int32VectorField(BitCount(Valid.Value));
					break;
			}
		}

		public bool IsTableValid(MetadataTable table)
		{
			return Valid.Contains(table);
		}

		public bool IsTableSorted(MetadataTable table)
		{
			return Sorted.Contains(table);
		}

		public int GetTableRowsIndex(MetadataTable table)
		{
			if(!IsTableValid(table))
				return -1;

			// With Valid 0x17 and table index 4, the mask is 0xF and Valid & mask is 0x7, whose
			// three bits make Rows[3] the entry.
			long mask = ((long)1 << table.Index) - 1;
			int index = BitCount(Valid.Value & mask);

			return index;
		}

		public int GetTableRowsCount(MetadataTable table)
		{
			if(!IsTableValid(table))
				return 0;

			int index = GetTableRowsIndex(table);
			return Rows.Value[index];
		}

		public int GetStreamIndexSize(MetadataStream stream)
		{
			HeapSizesMask mask = 0;

			if(stream == MetadataStream.Strings)
				mask = HeapSizesMask.String;
			else if(stream == MetadataStream.Guid)
				mask = HeapSizesMask.Guid;
			else if(stream == MetadataStream.Blob)
				mask = HeapSizesMask.Blob;
			else
				throw new ArgumentException();

			return ((HeapSizesMask)HeapSizes.Value & mask) != 0 ? 4 : 2;
		}

		public int GetTableIndexSize(MetadataTable table)
		{
			return GetTableRowsCount(table) > ushort.MaxValue ? 4 : 2;
		}

		public int GetEncodedTableIndexSize(MetadataEncodedToken encodedTable)
		{
			// bitmax is the largest row number that fits in a 16-bit index after TagSize tag bits:
			// for TagSize 2, 0xFFFC >> 2 gives 16383.
			int bitmax = ((ushort)((1 << encodedTable.TagSize) - 1) ^ ushort.MaxValue) >> encodedTable.TagSize;
			int maxrows = 0;

			// Null entries are skipped, and if no table is counted maxrows stays 0, so the index
			// is 2 bytes.
			foreach(MetadataTable table in encodedTable.ReferencedTables)
			{
				if(table == null)
					continue;

				if(GetTableRowsCount(table) > maxrows)
					maxrows = GetTableRowsCount(table);
			}

			return maxrows <= bitmax ? 2 : 4;
		}

		private int BitCount(long n)
		{
			int count = 0;

			while(n != 0)
			{
				count ++;
				// Clears the lowest set bit on each pass, so the loop runs once per set bit.
				n &= n - 1;
			}

			return count;
		}
	}
}
