/*
 * Describes one EventPtr row, which holds a single index into the Event table, so reading a row
 * consumes just that one field.
 */
namespace FenroVik.CliPe
{
    /// <summary>
    /// 事件指针数据表项.
    /// </summary>
    public class EventPtrTableItem : TableItemStructure
    {
        /// <summary>
        /// 事件行索引.
        /// </summary>
        public TableRowIndexField Event { get { return (TableRowIndexField)this["Event"]; } }

        protected override void OnRegisterFields()
        {
            AddField("Event", new TableRowIndexField(MetadataTable.Event, TableHeader));
        }
    }
}
