/*
 * Names one casing in a receiving session, with the optional id and type of its source document.
 */
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Api.Models
{
    public class ReceivingSessionCasing
    {
        public long CasingId { get; set; }
        public long? DocumentId { get; set; }
        public ReceivingDocumentType? DocumentType { get; set; }
    }
}
