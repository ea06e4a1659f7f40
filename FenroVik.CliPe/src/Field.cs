using System;

using System.IO;

namespace FenroVik.CliPe
{
    /// <summary>
    /// 通用字段 (没有类型).
    /// </summary>
    public class Field : IField
    {
        /// <summary>
        /// 获取原始数据.
        /// </summary>
        private Byte[] _rawData;
        /// <summary>
        /// 获取原始数据.
        /// </summary>
        public Byte[] RawData { get => _rawData; private set => _rawData = value; }

        private Int32 _position;

        /// <summary>
        /// 当文件结构读取化该值.
        /// </summary>
        public Int32 Position { get => _position; private set => _position = value; }
        /// <summary>
        /// 获取此字段的字节量.
        /// </summary>
        public Int32 Size
        {
            get
            {
                return RawData.Length;
            }
        }

        /// <summary>
        /// 读取此字段的值.
        /// </summary>
        /// <param name="reader">二进制读取器.</param>
        public virtual void Read(BinaryReader reader)
        {
            if (reader == null) throw new ArgumentNullException("reader");
            this.Position = -1;
            Int32 pos = (Int32)reader.BaseStream.Position;
            // The buffer size is fixed at construction; the bytes actually read are not checked,
            // so near end of stream part of the buffer may stay zero.
            reader.Read(RawData, 0, Size);
            this.Position = pos;
        }


        /// <summary>
        /// 初始化 <see cref="Field"/> 类型的新实例.
        /// </summary>
        /// <param name="size">字节量.</param>
        public Field(Int32 size)
        {
            // Zero is allowed and gives an empty field that reads no bytes.
            if (size < 0) throw new ArgumentOutOfRangeException("size");
            this.Position = -1;
            RawData = new Byte[size];
        }

        /// <summary>
        /// 输出此字段的十六进制字符串.
        /// </summary>
        /// <returns>此字段的十六进制字符串.</returns>
        public override String ToString()
        {
            // Prints bytes in stream order as hyphenated hex pairs, for example "4D-5A".
            return BitConverter.ToString(RawData);
        }
    }
}
