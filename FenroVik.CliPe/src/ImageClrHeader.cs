/*
 * Reads the CLI header of a managed image as a flat run of fields in registration order. The
 * fields are the header's own size, the runtime version, the metadata location, the flags and the
 * entry point token, then RVA and size pairs for resources, the strong name signature, the code
 * manager table, VTableFixups, the export address table jumps and the managed native header. Each
 * accessor casts the registered field to its concrete type, so the accessors only work after Read.
 */
using System;


namespace FenroVik.CliPe
{
    /// <summary>
    /// 镜像 Clr 字段.
    /// </summary>
    public class ImageClrHeader : FileStructure
    {
        /// <summary>
        /// 获取此文件结构大小.
        /// </summary>
        public Int32Field Size { get { return (Int32Field)this["Size"]; } }
        /// <summary>
        /// 获取主要运行时版本号.
        /// </summary>
        public Int16Field MajorRuntimeVersion { get { return (Int16Field)this["MajorRuntimeVersion"]; } }
        /// <summary>
        /// 获取次要运行时版本号.
        /// </summary>
        public Int16Field MinorRuntimeVersion { get { return (Int16Field)this["MinorRuntimeVersion"]; } }
        /// <summary>
        /// Relative virtual address of the metadata root; MetaDataSize follows it directly in the
        /// byte layout.
        /// </summary>
        public Int32Field MetaDataRva { get { return (Int32Field)this["MetaDataRva"]; } }
        /// <summary>
        /// Byte count of the metadata that starts at MetaDataRva.
        /// </summary>
        public Int32Field MetaDataSize { get { return (Int32Field)this["MetaDataSize"]; } }
        /// <summary>
        /// 获取标志.
        /// </summary>
        public ImageClrFlagsField Flags { get { return (ImageClrFlagsField)this["Flags"]; } }
        /// <summary>
        /// 获取入口点地址.
        /// </summary>
        public Int32Field EntryPointToken { get { return (Int32Field)this["EntryPointToken"]; } }
        /// <summary>
        /// 获取资源地址.
        /// </summary>
        public Int32Field ResourcesRva { get { return (Int32Field)this["ResourcesRva"]; } }
        /// <summary>
        /// 获取资源字节量.
        /// </summary>
        public Int32Field ResourcesSize { get { return (Int32Field)this["ResourcesSize"]; } }
        /// <summary>
        /// 获取强名签名地址.
        /// </summary>
        public Int32Field StrongNameSignatureRva { get { return (Int32Field)this["StrongNameSignatureRva"]; } }
        /// <summary>
        /// 获取强名签名字节量.
        /// </summary>
        public Int32Field StrongNameSignatureSize { get { return (Int32Field)this["StrongNameSignatureSize"]; } }
        /// <summary>
        /// 代码管理器表地址.
        /// </summary>
        public Int32Field CodeManagerTableRva { get { return (Int32Field)this["CodeManagerTableRva"]; } }
        /// <summary>
        /// 代码管理器表字节量.
        /// </summary>
        public Int32Field CodeManagerTableSize { get { return (Int32Field)this["CodeManagerTableSize"]; } }
        /// <summary>
        /// 获取虚方法表地址.
        /// </summary>
        public Int32Field VTableFixupsRva { get { return (Int32Field)this["VTableFixupsRva"]; } }
        /// <summary>
        /// Byte count of the block that starts at VTableFixupsRva.
        /// </summary>
        public Int32Field VTableFixupsSize { get { return (Int32Field)this["VTableFixupsSize"]; } }
        /// <summary>
        /// 获取导出地址表跳转地址.
        /// </summary>
        public Int32Field ExportAddressTableJumpsRva { get { return (Int32Field)this["ExportAddressTableJumpsRva"]; } }
        /// <summary>
        /// 获取导出地址表跳转字节量.
        /// </summary>
        public Int32Field ExportAddressTableJumpsSize { get { return (Int32Field)this["ExportAddressTableJumpsSize"]; } }
        /// <summary>
        /// 获取托管本地头地址.
        /// </summary>
        public Int32Field ManagedNativeHeaderRva { get { return (Int32Field)this["ManagedNativeHeaderRva"]; } }
        /// <summary>
        /// 获取托管本地头字节量.
        /// </summary>
        public Int32Field ManagedNativeHeaderSize { get { return (Int32Field)this["ManagedNativeHeaderSize"]; } }
        #region Methods
        /// <summary>
        /// The AddField order is the header's byte order, so moving a line shifts every later field
        /// to the wrong offset.
        /// </summary>
        protected override void OnRegisterFields()
        {
            // The header begins with its own byte count, which is read as a plain value; Read
            // measures the structure's size from the stream instead.
            AddField("Size", new Int32Field());
            AddField("MajorRuntimeVersion", new Int16Field());
            AddField("MinorRuntimeVersion", new Int16Field());
            AddField("MetaDataRva", new Int32Field());
            AddField("MetaDataSize", new Int32Field());
            AddField("Flags", new ImageClrFlagsField());
            AddField("EntryPointToken", new Int32Field());
            // From here on, every entry is an RVA followed by the size of the block it points to.
            AddField("ResourcesRva", new Int32Field());
            AddField("ResourcesSize", new Int32Field());
            AddField("StrongNameSignatureRva", new Int32Field());
            AddField("StrongNameSignatureSize", new Int32Field());
            AddField("CodeManagerTableRva", new Int32Field());
            AddField("CodeManagerTableSize", new Int32Field());
            AddField("VTableFixupsRva", new Int32Field());
            AddField("VTableFixupsSize", new Int32Field());
            AddField("ExportAddressTableJumpsRva", new Int32Field());
            AddField("ExportAddressTableJumpsSize", new Int32Field());
            AddField("ManagedNativeHeaderRva", new Int32Field());
            AddField("ManagedNativeHeaderSize", new Int32Field());
        }
        #endregion
    }
}
