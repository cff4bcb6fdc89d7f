namespace Retread.Mobile.Api.Models.Responses
{
    /// <summary>
    /// A delivery note that failed to upload, with its error code and message.
    /// </summary>
    public class DeliveryNotesError
    {
        public long? DeliveryNoteId { get; set; } = null;

        public int? ErrorCode { get; set; } = null;

        public string ErrorMessage { get; set; } = null;
    }

    /// <summary>
    /// Lists start null, not empty, so callers must check for null before reading Failed,
    /// Successful or Outstanding.
    /// </summary>
    public class UploadDeliveryNotesResult
    {
        public List<DeliveryNotesError> Failed { get; set; } = null;

        public List<long> Successful { get; set; } = null;

        public List<DeliveryNote> Outstanding { get; set; } = null;

        /// <summary>
        /// Checks if the delivery notes has any casings that updates after the given start date.
        /// </summary>
        public bool HasCasingsBeyondStatus { get; set; } = false;
    }
}
