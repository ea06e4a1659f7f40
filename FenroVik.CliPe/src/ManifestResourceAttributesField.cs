/*
 * Reads the same value as Int32Field and exposes it as ManifestResourceAttributes, so ToString
 * prints enum names instead of a raw number.
 */
using System;


namespace FenroVik.CliPe
{
    /// <summary>
    /// 清单资源标签集字段.
    /// </summary>
    public class ManifestResourceAttributesField : Int32Field, ITypedField<ManifestResourceAttributes>
    {
        /// <summary>
        /// 获取字段值.
        /// </summary>
        public new ManifestResourceAttributes Value
        {
            get { return (ManifestResourceAttributes)base.Value; }
        }

        public override String ToString()
        {
            // Enum.ToString falls back to the number when the value cannot be expressed through
            // named members.
            return Value.ToString();
        }
    }
}
