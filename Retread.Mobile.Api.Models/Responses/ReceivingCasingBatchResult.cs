namespace Retread.Mobile.Api.Models.Responses
{
    /// <summary>
    /// Results of a batch receiving check; the documents the items point to are listed once each in
    /// Documents.
    /// </summary>
    public class ReceivingCasingBatchResult
    {
        /// <summary>
        /// One entry for each casing query in the batch, with the original request echoed back.
        /// </summary>
        public List<ReceivingCasingBatchItem> Results { get; set; } = [];

        /// <summary>
        /// Keyed by document reference; ReceivingCasingBatchItemData.DocumentReference looks up its
        /// entry here.
        /// </summary>
        public Dictionary<string, ReceivingDocumentSummary> Documents { get; set; } = [];
    }

    /// <summary>
    /// Outcome of one casing in a receiving batch.
    /// </summary>
    public class ReceivingCasingBatchItem
    {
        /// <summary>
        /// This is the original request that was sent up
        /// </summary>
        public Queries.ReceivingCasingQuery Request { get; set; }

        /// <summary>
        /// Defines whether the query was successful or not
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// A codified error code meant for clients to use
        /// </summary>
        /// <seealso cref="Retread.Mobile.Api.Models.Constants.CasingQueryErrorCode" />
        public int? ErrorCode { get; set; }

        /// <summary>
        /// A human readable message that describes the error
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Only meaningful when Success is true.
        /// </summary>
        public ReceivingCasingBatchItemData Data { get; set; }
    }

    /// <summary>
    /// The casing found, plus the key of its document in ReceivingCasingBatchResult.Documents.
    /// </summary>
    public class ReceivingCasingBatchItemData
    {
        public ReceivingCasingSummary Casing { get; set; }
        public string DocumentReference { get; set; }
    }
}
