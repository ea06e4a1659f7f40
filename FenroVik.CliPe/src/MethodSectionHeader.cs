/*
 * Reads the extra data sections that follow a method body, which here hold exception handling
 * clauses. MethodDataSection.Read first reads a MethodSectionHeader: its kind byte decides between
 * the small and fat layouts, and its size bytes give the section's byte count. It then works out
 * how many clauses fit and reads each one in turn as a small or fat ExceptionHandlerClause. The
 * header rejects a nonzero kind without the exception table bit as soon as the kind is read.
 */
using System;

using System.IO;

namespace FenroVik.CliPe
{
    /// <summary>
    /// 方法数据段头.
    /// </summary>
    public class MethodSectionHeader : FileStructure
    {
        /// <summary>
        /// 段类型.
        /// </summary>
        public MethodSectionKindField Kind { get { return (MethodSectionKindField)this["Kind"]; } }
        /// <summary>
        /// 数据用量.
        /// </summary>
        public ByteField DataSizeByte0 { get { return (ByteField)this["DataSizeByte0"]; } }
        /// <summary>
        /// 数据用量.
        /// </summary>
        public ByteField DataSizeByte1 { get { return (ByteField)this["DataSizeByte1"]; } }
        /// <summary>
        /// 数据用量.
        /// </summary>
        public ByteField DataSizeByte2 { get { return (ByteField)this["DataSizeByte2"]; } }
        /// <summary>
        /// 如果该段的字节量大于 <c>4</c> 字节则为胖字节, 否则为小字节.
        /// </summary>
        public Boolean IsFatFormat { get { return (Kind.Value & MethodSectionKind.FatFormat) != 0; } }
        /// <summary>
        /// 此数据段后面是否会继续跟随数据段.
        /// </summary>
        public Boolean IsMoreSections { get { return (Kind.Value & MethodSectionKind.MoreSects) != 0; } }
        /// <summary>
        /// 数据段字节量.
        /// </summary>
        public Int32 DataSize
        {
            // Fat sections store a 24-bit little-endian size across the three bytes, so 0x34,
            // 0x00, 0x00 gives 52. Small sections use only the first byte, so 0x1C gives 28, and
            // the other two bytes are ignored.
            get
            {
                if (IsFatFormat)
                {
                    return DataSizeByte2.Value << 16
                        | DataSizeByte1.Value << 8
                        | DataSizeByte0.Value;
                }
                else
                {
                    return DataSizeByte0.Value;
                }
            }
        }
        /// <summary>
        /// Three size bytes are always registered, so a small header is read at the same length as
        /// a fat one; only DataSize interprets the bytes differently.
        /// </summary>
        protected override void OnRegisterFields()
        {
            AddField("Kind", new MethodSectionKindField());
            AddField("DataSizeByte0", new ByteField());
            AddField("DataSizeByte1", new ByteField());
            AddField("DataSizeByte2", new ByteField());
        }
        /// <summary>
        /// Runs right after Kind is read, so a bad kind stops Read before any size byte is
        /// consumed.
        /// </summary>
        protected override void OnAfterReadField(String name)
        {
            switch (name)
            {
                case "Kind":
                    // Zero is let through; any other kind must have the EHTable bit (0x01) set or
                    // reading stops with an exception.
                    if (Kind.Value != 0
                        && (Kind.Value & MethodSectionKind.EHTable) == 0)
                        throw new InvalidMethodSectionKindException();
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// 方法数据段.
    /// </summary>
    public class MethodDataSection
    {
        /// <summary>
        /// Replaced with a new header on every Read.
        /// </summary>
        private MethodSectionHeader _sectionHeader;

        /// <summary>
        /// 取得段头.
        /// </summary>
        public MethodSectionHeader SectionHeader { get => _sectionHeader; private set => _sectionHeader = value; }


        private ExceptionHandlerClause[] _ehClauseEntries;
        /// <summary>
        /// 取得处理子句.
        /// </summary>
        public ExceptionHandlerClause[] EHClauseEntries { get => _ehClauseEntries; private set => _ehClauseEntries = value; }

        /// <summary>
        /// 读取方法数据段.
        /// </summary>
        /// <param name="reader">二进制读取器.</param>
        public void Read(BinaryReader reader)
        {
            SectionHeader = new MethodSectionHeader();
            SectionHeader.Read(reader);
            Boolean fatEh = SectionHeader.IsFatFormat;
            // Clause width follows the header's format: 24 bytes for a fat clause, 12 for a small
            // one.
            Int32 ehSize = fatEh ? ExceptionHandlerClause.FatClauseSize : ExceptionHandlerClause.SmallClauseSize;
            // DataSize counts the 4-byte header too, so that is subtracted first: fat 52 gives
            // (52-4)/24 = 2 clauses, and small 28 gives (28-4)/12 = 2. Sizes 0 to 3 give -4 to -1,
            // which integer division truncates to 0, leaving an empty array; leftover bytes too
            // few to fill a clause are not read.
            Int32 ehCount = (SectionHeader.DataSize - 4) / ehSize;
            EHClauseEntries = new ExceptionHandlerClause[ehCount];
            for (Int32 i = 0; i < ehCount; i++)
            {
                // The cast gives the conditional expression the common base type, since neither
                // derived class converts to the other.
                EHClauseEntries[i] = !fatEh ? (ExceptionHandlerClause)new ExceptionHandlerClauseSmall() : new ExceptionHandlerClauseFat();
                // Clauses are read back to back, starting where the header ended.
                EHClauseEntries[i].Read(reader);
            }
        }
    }
    /// <summary>
    /// 异常处理块.
    /// </summary>
    public abstract class ExceptionHandlerClause : FileStructure
    {
        /// <summary>
        /// 异常类型.
        /// </summary>
        public abstract ExceptionHandlerFlags Flags { get; }
        /// <summary>
        /// 胖异常块占用的字节量.
        /// </summary>
        public static Int32 FatClauseSize { get { return 24; } }
        /// <summary>
        /// 小异常块占用的字节量.
        /// </summary>
        public static Int32 SmallClauseSize { get { return 12; } }

    }
    /// <summary>
    /// 胖异常块.
    /// </summary>
    public class ExceptionHandlerClauseFat : ExceptionHandlerClause
    {
        /// <summary>
        /// 获取异常类型.
        /// </summary>
        public ExceptionHandlerFlagsFatField FlagsField { get { return (ExceptionHandlerFlagsFatField)this["FlagsField"]; } }
        /// <summary>
        /// 需要放置监视代码的起始地址.
        /// </summary>
        public Int32Field TryOffset { get { return (Int32Field)this["TryOffset"]; } }
        /// <summary>
        /// 需要放置监视代码的字节量.
        /// </summary>
        public Int32Field TryLength { get { return (Int32Field)this["TryLength"]; } }
        /// <summary>
        /// 处理代码起始地址.
        /// </summary>
        public Int32Field HandlerOffset { get { return (Int32Field)this["HandlerOffset"]; } }
        /// <summary>
        /// 处理代码字节量.
        /// </summary>
        public Int32Field HandlerLength { get { return (Int32Field)this["HandlerLength"]; } }
        /// <summary>
        /// CLR 类标记或过滤公开字节偏移量.
        /// </summary>
        public Int32Field ClassTokenOrFilterOffset { get { return (Int32Field)this["ClassTokenOrFilterOffset"]; } }
        /// <summary>
        /// 异常标志.
        /// </summary>
        public override ExceptionHandlerFlags Flags
        {
            // Reads the registered flags field, so it throws ArgumentOutOfRangeException until
            // this clause has been read.
            get { return FlagsField.Value; }
        }

        /// <summary>
        /// Six fields in the fat clause's byte order: flags, try offset and length, handler offset
        /// and length, then the class token or filter offset.
        /// </summary>
        protected override void OnRegisterFields()
        {
            AddField("FlagsField", new ExceptionHandlerFlagsFatField());
            AddField("TryOffset", new Int32Field());
            AddField("TryLength", new Int32Field());
            AddField("HandlerOffset", new Int32Field());
            AddField("HandlerLength", new Int32Field());
            AddField("ClassTokenOrFilterOffset", new Int32Field());
        }
    }
}
