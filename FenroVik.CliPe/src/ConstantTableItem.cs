/*
 * Describes one Constant metadata row as four fields read in this order: the constant's element
 * type, a padding byte, a HasConstant coded index naming the owning row, and an index into the
 * #Blob heap that holds the value.
 */
using System;


namespace FenroVik.CliPe
{
    /// <summary>
    /// 常量数据表项.
    /// </summary>
    public class ConstantTableItem : TableItemStructure
    {
        /// <summary>
        /// 元素类型.
        /// </summary>
        public ElementTypeField Type { get { return (ElementTypeField)this["Type"]; } }
        /// <summary>
        /// 填充零.
        /// </summary>
        public ByteField PaddingZero { get { return (ByteField)this["PaddingZero"]; } }
        /// <summary>
        /// 宿主.
        /// </summary>
        public EncodedTokenField Parent { get { return (EncodedTokenField)this["Parent"]; } }
        /// <summary>
        /// 值.
        /// </summary>
        public StreamIndexField Value { get { return (StreamIndexField)this["Value"]; } }
        protected override void OnRegisterFields()
        {
            AddField("Type", new ElementTypeField());
            // Registered between Type and Parent so the padding byte is consumed and Parent is
            // read from the right offset.
            AddField("PaddingZero", new ByteField());
            AddField("Parent", new EncodedTokenField(MetadataEncodedToken.HasConstant, TableHeader));
            AddField("Value", new StreamIndexField(MetadataStream.Blob, TableHeader));
        }
    }
}
