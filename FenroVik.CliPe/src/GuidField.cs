using System;


namespace FenroVik.CliPe
{
    /// <summary>
    /// Guid 字段.
    /// </summary>
    public class GuidField : Field, ITypedField<Guid>
    {
        /// <summary>
        /// 获取此字段所绑定的值.
        /// </summary>
        public Guid Value { get { return new Guid(RawData); } }

        /// <summary>
        /// 初始化 <see cref="GuidField"/> 类型的新实例.
        /// </summary>
        public GuidField() : base(16) { }

        /// <summary>
        /// 输出 com 类型格式化的字符串.
        /// </summary>
        /// <returns>com 类型格式化的字符串.</returns>
        public override String ToString()
        {
            // Format "B" gives the braced, hyphenated form.
            return Value.ToString("B");
        }
    }
}
