namespace Retread.Mobile.Mvvm.Models
{
    /// <summary>
    /// Lightweight stub for casings scanned at one receiving shop during the Receiving
    /// phase. Avoids joining the massive <see cref="Data.DeliveryCasing"/> TPC table
    /// while the receiver is still scanning. Full casing data is only filled in by a fresh
    /// look-up through <see cref="Services.ReceivingSession"/>.
    /// </summary>
    [Table(nameof(ReceivingSessionCasingStub))]
    public class ReceivingSessionCasingStub
    {
        /// <summary>
        /// Gets or sets the receiving shop (RetreadShop) identifier.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public long ReceivingSiteId { get; set; }

        /// <summary>
        /// Gets or sets the casing identifier.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public long CasingId { get; set; }

        /// <summary>
        /// Gets or sets the casing barcode (stored for quick offline validation
        /// without hitting the server).
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string? Barcode { get; set; }

        /// <summary>
        /// Gets or sets the scan order (1-based, sequential). Used to determine
        /// whether the last scanned casing is still removable.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public int ScanOrder { get; set; }
    }
}
