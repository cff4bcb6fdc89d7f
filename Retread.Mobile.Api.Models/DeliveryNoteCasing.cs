using System;
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// A casing as it sits on one delivery note; it inherits every casing field and adds the
    /// transfer tracking.
    /// </summary>
    public class DeliveryNoteCasing : Casing
    {
        public long DeliveryNoteId { get; set; }
        public long? TransferredCasingId { get; set; }
        public byte? CasingTransferStatusId { get; set; }
        /// <summary>
        /// A list of ids carried as one string, separate from the single nullable
        /// TransferredCasingId.
        /// </summary>
        public string TransferredCasingIdList { get; set; }

        /// <summary>
        /// When a casing is being transferred, we need to keep track of the original casing status so that if this casing is aborted, it returns to the status it had prior to the transfer.
        /// </summary>
        public long? OriginalCasingStatusId { get; set; }

        /// <summary>
        /// The time the tire was loaded into the delivery note.
        /// This time is used to help determine what information is sent to the driver.
        /// </summary>
        public DateTime? CreatedAt { get; set; }
        /// <summary>
        /// Barcode at the destination, which may differ from the casing's own barcode after a
        /// transfer.
        /// </summary>
        public string DestinationBarcode { get; set; }
    }
}
