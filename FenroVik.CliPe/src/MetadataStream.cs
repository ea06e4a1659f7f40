using System;

namespace FenroVik.CliPe
{
    /// <summary>
    /// 元数据数据流.
    /// </summary>
    public class MetadataStream
    {
        /// <summary>
        /// Instances exist only as the static values below; the private constructor blocks others,
        /// so comparing by reference works.
        /// </summary>
        private String _name;

        /// <summary>
        /// 获取名称.
        /// </summary>
        public String Name { get => _name; private set => _name = value; }

        private MetadataStream(String name)
        {
            Name = name;
        }

        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataStream Tables = new MetadataStream("#~");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataStream Strings = new MetadataStream("#Strings");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataStream UserStrings = new MetadataStream("#US");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataStream Guid = new MetadataStream("#GUID");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataStream Blob = new MetadataStream("#Blob");
    }
}
