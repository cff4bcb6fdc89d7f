/*
 * Extends a casing with its optional delivery note, its document type and transfer status, and a
 * flag for whether it can be received.
 */
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Api.Models
{
    public class ReceivingCasingSummary : Casing
    {
        public long? DeliveryNoteId { get; set; }
        public ReceivingDocumentType? DeliveryNoteType { get; set; }
        public byte? TransferStatus { get; set; }
        public bool IsEligibleToReceive { get; set; }
    }
}
