/*
 * Queue payload naming a delivery email history record, an optional shop and a time zone.
 */
namespace Retread.Mobile.Api.Models.Messages
{
    public class DeliveryNoteEmailQueueMessage
    {
        public long DeliveryEmailReportHistoryId { get; set; }
        public long? RetreadShopId { get; set; }
        public string TimeZone { get; set; }
    }
}
