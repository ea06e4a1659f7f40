/*
 * Defines the closed set of coded-index kinds that metadata rows use. Each kind pairs a tag bit
 * width with the tables its tag values select, listed in tag order. Row structures such as
 * TypeDefTableItem and TypeRefTableItem hand one of these static values to EncodedTokenField.
 */
using System;

namespace FenroVik.CliPe
{
    /// <summary>
    /// 元数据编码标记 (ECMA-335 II.24.2.6): 低位标记选择数据表, 其余位为行号.
    /// </summary>
    public class MetadataEncodedToken
    {
        /// <summary>
        /// Number of low bits the tag takes. It must be wide enough to give every slot of
        /// _referencedTables a tag value: 2 bits cover the three TypeDefOrRef tables (tags 0 to 2),
        /// and 5 bits cover the 22 HasCustomAttribute tables.
        /// </summary>
        private Int32 _tagSize;
        /// <summary>
        /// Indexed by tag value. A null slot is a tag that selects no table; in CustomAttributeType
        /// only tags 2 and 3 name a table.
        /// </summary>
        private MetadataTable[] _referencedTables;

        /// <summary>
        /// 获取标记所占的位数.
        /// </summary>
        public Int32 TagSize { get => _tagSize; private set => _tagSize = value; }
        /// <summary>
        /// 获取按标记值排列的数据表, 未使用的标记为 <c>null</c>.
        /// </summary>
        public MetadataTable[] ReferencedTables { get => _referencedTables; private set => _referencedTables = value; }

        /// <summary>
        /// Private, so the static values below are the only instances and can be compared by
        /// reference. Through params, each value lists its tables inline in tag order.
        /// </summary>
        private MetadataEncodedToken(Int32 tagSize, params MetadataTable[] referencedTables)
        {
            // Worked example: with a 2-bit tag, a raw value of 9 (binary 1001) has tag 1, which
            // for TypeDefOrRef selects TypeRef, and its row is 9 >> 2 = 2.
            TagSize = tagSize;
            // A tag is looked up by its position here, so the list order must follow the tag
            // numbering exactly.
            ReferencedTables = referencedTables;
        }

        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataEncodedToken TypeDefOrRef = new MetadataEncodedToken(2, MetadataTable.TypeDef, MetadataTable.TypeRef, MetadataTable.TypeSpec);
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataEncodedToken HasConstant = new MetadataEncodedToken(2, MetadataTable.Field, MetadataTable.Param, MetadataTable.Property);
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataEncodedToken HasCustomAttribute = new MetadataEncodedToken(5, MetadataTable.MethodDef, MetadataTable.Field, MetadataTable.TypeRef, MetadataTable.TypeDef, MetadataTable.Param, MetadataTable.InterfaceImpl, MetadataTable.MemberRef, MetadataTable.Module, MetadataTable.DeclSecurity, MetadataTable.Property, MetadataTable.Event, MetadataTable.StandAloneSig, MetadataTable.ModuleRef, MetadataTable.TypeSpec, MetadataTable.Assembly, MetadataTable.AssemblyRef, MetadataTable.File, MetadataTable.ExportedType, MetadataTable.ManifestResource, MetadataTable.GenericParam, MetadataTable.GenericParamConstraint, MetadataTable.MethodSpec);
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataEncodedToken HasFieldMarshall = new MetadataEncodedToken(1, MetadataTable.Field, MetadataTable.Param);
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataEncodedToken HasDeclSecurity = new MetadataEncodedToken(2, MetadataTable.TypeDef, MetadataTable.MethodDef, MetadataTable.Assembly);
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataEncodedToken MemberRefParent = new MetadataEncodedToken(3, MetadataTable.TypeDef, MetadataTable.TypeRef, MetadataTable.ModuleRef, MetadataTable.MethodDef, MetadataTable.TypeSpec);
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataEncodedToken HasSemantics = new MetadataEncodedToken(1, MetadataTable.Event, MetadataTable.Property);
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataEncodedToken MethodDefOrRef = new MetadataEncodedToken(1, MetadataTable.MethodDef, MetadataTable.MemberRef);
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataEncodedToken MemberForwarded = new MetadataEncodedToken(1, MetadataTable.Field, MetadataTable.MethodDef);
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataEncodedToken Implementation = new MetadataEncodedToken(2, MetadataTable.File, MetadataTable.AssemblyRef, MetadataTable.ExportedType);
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataEncodedToken CustomAttributeType = new MetadataEncodedToken(3, null, null, MetadataTable.MethodDef, MetadataTable.MemberRef, null);
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataEncodedToken ResolutionScope = new MetadataEncodedToken(2, MetadataTable.Module, MetadataTable.ModuleRef, MetadataTable.AssemblyRef, MetadataTable.TypeRef);
        /// <summary>
        /// 值.
        /// </summary>
        public static readonly MetadataEncodedToken TypeOrMethodDef = new MetadataEncodedToken(1, MetadataTable.TypeDef, MetadataTable.MethodDef);
    }
}
