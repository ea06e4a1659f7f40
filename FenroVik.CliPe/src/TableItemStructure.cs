/*
 * Base for metadata table rows. Each row carries the MetadataTableHeader that its index fields are
 * built with, and CreateTableItem is the only place that sets it.
 */
namespace FenroVik.CliPe
{
    /// <summary>
    /// 数据表项.
    /// </summary>
    public abstract class TableItemStructure : FileStructure
    {
        private MetadataTableHeader _tableHeader;

        /// <summary>
        /// 创建数据表项.
        /// </summary>
        /// <typeparam name="TItemType">数据表项.</typeparam>
        /// <param name="header">数据表头.</param>
        /// <returns>已设置数据表头的数据表项.</returns>
        public static TItemType CreateTableItem<TItemType>(MetadataTableHeader header)
            where TItemType : TableItemStructure, new()
        {
            TItemType item = new TItemType();
            // Set before Read, because OnRegisterFields runs inside Read and passes TableHeader to
            // the fields it creates; an item built without this method has a null header.
            item.TableHeader = header;
            return item;
        }
        /// <summary>
        /// 获取数据表头.
        /// </summary>
        protected MetadataTableHeader TableHeader { get => _tableHeader; private set => _tableHeader = value; }

        /// <summary>
        /// 初始化新的数据表项.
        /// </summary>
        protected TableItemStructure()
        {
        }
    }
}
