/*
 * Outcome of uploading pending deliveries: failed notes with error code and message, ids that
 * succeeded, and notes still outstanding; all three lists start null, so readers must check before
 * iterating.
 */
namespace Retread.Mobile.Api.Models.Responses
{
    public class PendingDeliveryError
    {
        public long? DeliveryNoteId { get; set; } = null;

        public int? ErrorCode { get; set; } = null;

        public string ErrorMessage { get; set; } = null;
    }

    public class UploadPendingDeliveryResult
    {
        public List<PendingDeliveryError> Failed { get; set; } = null;

        public List<long> Successful { get; set; } = null;

        public List<DeliveryNote> Outstanding { get; set; } = null;
    }
}
