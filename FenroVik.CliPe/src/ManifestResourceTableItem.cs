/*
 * Describes one ManifestResource row as four fields read in order: a 32-bit offset, the resource
 * flags, a #Strings heap index for the name, and an Implementation coded index that says where the
 * resource data lives.
 */
using System;


namespace FenroVik.CliPe
{
    /// <summary>
    /// 清单资源数据表项.
    /// </summary>
    public class ManifestResourceTableItem : TableItemStructure
    {
        /// <summary>
        /// 偏移.
        /// </summary>
        public Int32Field Offset { get { return (Int32Field)this["Offset"]; } }
        /// <summary>
        /// 标志.
        /// </summary>
        public ManifestResourceAttributesField Flags { get { return (ManifestResourceAttributesField)this["Flags"]; } }
        /// <summary>
        /// 资源名称.
        /// </summary>
        public StreamIndexField Name { get { return (StreamIndexField)this["Name"]; } }
        /// <summary>
        /// 实施.
        /// </summary>
        public EncodedTokenField Implementation { get { return (EncodedTokenField)this["Implementation"]; } }
        protected override void OnRegisterFields()
        {

            AddField("Offset", new Int32Field());
            AddField("Flags", new ManifestResourceAttributesField());
            AddField("Name", new StreamIndexField(MetadataStream.Strings, TableHeader));
            // Implementation is a coded index, so this one field can name a row in any table that
            // the Implementation coding allows.
            AddField("Implementation", new EncodedTokenField(MetadataEncodedToken.Implementation, TableHeader));
        }
    }
}
