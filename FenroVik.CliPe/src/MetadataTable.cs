using System;

namespace FenroVik.CliPe
{
    /// <summary>
    /// 元数据表.
    /// </summary>
    public class MetadataTable
    {
        /// <summary>
        /// Every table in the order of its index; the constructor fills it, so it must be created
        /// before the static values below.
        /// </summary>
        private static readonly MetadataTable[] _tables = new MetadataTable[45];

        private Int32 _index;
        private String _name;

        /// <summary>
        /// 获取表号.
        /// </summary>
        public Int32 Index { get => _index; private set => _index = value; }
        /// <summary>
        /// 获取名称.
        /// </summary>
        public String Name { get => _name; private set => _name = value; }

        /// <summary>
        /// Instances exist only as the static values below, so comparing by reference works.
        /// </summary>
        private MetadataTable(Int32 index, String name)
        {
            Index = index;
            Name = name;
            _tables[index] = this;
        }

        /// <summary>
        /// 根据表号获取数据表.
        /// </summary>
        /// <param name="index">表号.</param>
        /// <returns>该表号的数据表.</returns>
        public static MetadataTable GetByIndex(Int32 index)
        {
            if (index < 0 || index >= _tables.Length)
                throw new InvalidTableIndexException();
            return _tables[index];
        }

        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable Module = new MetadataTable(0x00, "Module");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable TypeRef = new MetadataTable(0x01, "TypeRef");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable TypeDef = new MetadataTable(0x02, "TypeDef");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable FieldPtr = new MetadataTable(0x03, "FieldPtr");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable Field = new MetadataTable(0x04, "Field");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable MethodPtr = new MetadataTable(0x05, "MethodPtr");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable MethodDef = new MetadataTable(0x06, "MethodDef");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable ParamPtr = new MetadataTable(0x07, "ParamPtr");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable Param = new MetadataTable(0x08, "Param");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable InterfaceImpl = new MetadataTable(0x09, "InterfaceImpl");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable MemberRef = new MetadataTable(0x0A, "MemberRef");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable Constant = new MetadataTable(0x0B, "Constant");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable CustomAttribute = new MetadataTable(0x0C, "CustomAttribute");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable FieldMarshal = new MetadataTable(0x0D, "FieldMarshal");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable DeclSecurity = new MetadataTable(0x0E, "DeclSecurity");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable ClassLayout = new MetadataTable(0x0F, "ClassLayout");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable FieldLayout = new MetadataTable(0x10, "FieldLayout");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable StandAloneSig = new MetadataTable(0x11, "StandAloneSig");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable EventMap = new MetadataTable(0x12, "EventMap");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable EventPtr = new MetadataTable(0x13, "EventPtr");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable Event = new MetadataTable(0x14, "Event");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable PropertyMap = new MetadataTable(0x15, "PropertyMap");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable PropertyPtr = new MetadataTable(0x16, "PropertyPtr");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable Property = new MetadataTable(0x17, "Property");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable MethodSemantics = new MetadataTable(0x18, "MethodSemantics");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable MethodImpl = new MetadataTable(0x19, "MethodImpl");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable ModuleRef = new MetadataTable(0x1A, "ModuleRef");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable TypeSpec = new MetadataTable(0x1B, "TypeSpec");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable ImplMap = new MetadataTable(0x1C, "ImplMap");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable FieldRva = new MetadataTable(0x1D, "FieldRva");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable EncLog = new MetadataTable(0x1E, "EncLog");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable EncMap = new MetadataTable(0x1F, "EncMap");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable Assembly = new MetadataTable(0x20, "Assembly");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable AssemblyProcessor = new MetadataTable(0x21, "AssemblyProcessor");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable AssemblyOS = new MetadataTable(0x22, "AssemblyOS");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable AssemblyRef = new MetadataTable(0x23, "AssemblyRef");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable AssemblyRefProcessor = new MetadataTable(0x24, "AssemblyRefProcessor");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable AssemblyRefOS = new MetadataTable(0x25, "AssemblyRefOS");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable File = new MetadataTable(0x26, "File");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable ExportedType = new MetadataTable(0x27, "ExportedType");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable ManifestResource = new MetadataTable(0x28, "ManifestResource");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable NestedClass = new MetadataTable(0x29, "NestedClass");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable GenericParam = new MetadataTable(0x2A, "GenericParam");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable MethodSpec = new MetadataTable(0x2B, "MethodSpec");
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataTable GenericParamConstraint = new MetadataTable(0x2C, "GenericParamConstraint");
    }
}
