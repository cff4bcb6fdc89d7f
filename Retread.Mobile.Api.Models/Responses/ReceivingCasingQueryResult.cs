/*
 * Pairs a casing summary with a document summary for one receiving lookup.
 */
namespace Retread.Mobile.Api.Models.Responses
{
    public class ReceivingCasingQueryResult
    {
        public ReceivingCasingSummary Casing { get; set; }

        public ReceivingDocumentSummary Document { get; set; }
    }
}
