/*
 * Queue payload naming a collector email history record, an optional shop and a time zone.
 */
namespace Retread.Mobile.Api.Models.Messages
{
    public class WorkOrderEmailQueueMessage
    {
        public long CollectorEmailReportHistoryId { get; set; }
        public long? RetreadShopId { get; set; }
        public string TimeZone { get; set; }
    }
}
