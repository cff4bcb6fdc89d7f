/*
 * Describes one inventory snapshot for a retread shop, with its type, status, scanned totals and
 * the ticks of its last download.
 */
namespace Retread.Mobile.Api.Models
{
    /// <summary> Represents an Inventory Snapshot </summary>
    public class InventorySnapshot
    {
        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public long RetreadShopId { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public int SnapshotType { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public int SnapshotStatus { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? ReferenceNumber { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? AccountId { get; set; }

        /// <summary>
        /// ScannedDetailQuantity is a required decimal and ScannedDetailWeight an optional one.
        /// Both sit in TEXT columns to keep exact digits.
        /// </summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public decimal ScannedDetailQuantity { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? ScannedDetailWeight { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public string CreatedByName { get; set; } = null!;

        [Required]
        [Column(TypeName = "INTEGER")]
        public bool OnlyProductionTransferredTires { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; }

        [Column(TypeName = "TEXT")]
        [Required]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;

        [Column(TypeName = "INTEGER")]
        public long? LastDownloadDateTicks { get; set; }

        /// <summary>
        /// This property has only a getter, so EF Core does not map it. It turns the stored ticks
        /// back into a DateTime of unspecified kind: null gives null, and a value taken from
        /// someDate.Ticks gives that same date and time. Ticks outside DateTime's range throw.
        /// </summary>
        public DateTime? LastDownloadDate => LastDownloadDateTicks.HasValue
            ? new DateTime(LastDownloadDateTicks!.Value)
            : null;
    }
}
