using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Data
{
    /// <summary>A delivery/bill note casing.</summary>
    [AutoMap(typeof(Shared.Models.Casing.Entities.DeliveryCasingDto), ReverseMap = true)]
    public class DeliveryCasing : Casing
    {
        #region properties

        /// <summary>The delivery note id.</summary>
        [Column(TypeName = "INTEGER")]
        public long DeliveryNoteId { get; set; }

        /// <summary>The casing status id.</summary>
        [Column(TypeName = "INTEGER")]
        public byte? CasingTransferStatusId { get; set; }

        /// <summary>The original casing status id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? OriginalCasingStatusId { get; set; }

        /// <summary>The destination barcode.</summary>
        [Column(TypeName = "TEXT")]
        public string? DestinationBarcode { get; set; }

        /// <summary>The destination casing id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? TransferredCasingId { get; set; }

        /// <summary>
        /// Gets or sets the delimeter separated list of transferred casing ids.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string? TransferredCasingIdList { get; set; }

        /// <summary>The created at date.</summary>
        [Column(TypeName = "TEXT")]
        public DateTime? CreatedAt { get; set; }

        #endregion properties
    }
}
