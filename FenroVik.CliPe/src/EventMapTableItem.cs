/*
 * Describes one EventMap row: the TypeDef row that owns a set of events, then the Event row where
 * that type's run of events begins.
 */
namespace FenroVik.CliPe
{
    /// <summary>
    /// 事件映射数据表项.
    /// </summary>
    public class EventMapTableItem : TableItemStructure
    {
        /// <summary>
        /// 所有者.
        /// </summary>
        public TableRowIndexField Parent { get { return (TableRowIndexField)this["Parent"]; } }
        /// <summary>
        /// 事件列表.
        /// </summary>
        public TableRowIndexField EventList { get { return (TableRowIndexField)this["EventList"]; } }

        protected override void OnRegisterFields()
        {
            AddField("Parent", new TableRowIndexField(MetadataTable.TypeDef, TableHeader));
            // Under the metadata layout rules, the run ends where the next EventMap row's
            // EventList starts, or at the end of the Event table.
            AddField("EventList", new TableRowIndexField(MetadataTable.Event , TableHeader));
        }
    }
}
