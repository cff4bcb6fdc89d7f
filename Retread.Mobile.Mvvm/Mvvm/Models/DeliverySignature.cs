namespace Retread.Mobile.Mvvm.Models
{
    /// <summary>A Delivery Note signature entity.</summary>
    [Table(nameof(DeliverySignature))]
    public class DeliverySignature
    {
        #region Properties

        /// <summary>Gets or sets the DeliveryNoteId.</summary>
        /// <value>The DeliveryNoteId.</value>
        [Column(nameof(DeliveryNoteId))]
        public long DeliveryNoteId { get; set; }

        /// <summary>Gets or sets the name of the customer.</summary>
        /// <value>The name of the customer.</value>
        [Column("CustomerName")]
        public string? CustomerName { get; set; }

        /// <summary>Gets or sets the customer signature.</summary>
        /// <value>The customer signature.</value>
        [Column("CustomerSignature")]
        public byte[]? CustomerSignature { get; set; }

        /// <summary>Gets or sets the name of the driver.</summary>
        /// <value>The name of the driver.</value>
        [Column("DriverName")]
        public string? DriverName { get; set; }

        /// <summary>Gets or sets the driver signature.</summary>
        /// <value>The driver signature.</value>
        [Column("DriverSignature")]
        public byte[]? DriverSignature { get; set; }

        /// <summary>
        /// Set to device local time when constructed. The stored model keys the table on
        /// DeliveryNoteId, so each note has one signature row, and a second insert for the same
        /// note fails.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;

        #endregion Properties
    }
}
