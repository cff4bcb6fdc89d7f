/*
 * Describes one retread shop as a SQLite row, with its name, number, type, report language, and
 * sync and notification settings.
 */
namespace Retread.Mobile.Api.Models
{
    public class RetreadShop
    {
        //Primary key
        [Key]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public string UniqueName { get; set; } = null!;

        [Column(TypeName = "INTEGER")]
        public int? ShopNumber { get; set; }

        /// <summary>
        /// IsActive has no initializer, so a new shop starts inactive, while Deleted starts false.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        /// <summary>
        /// AutoSyncInterval is a plain int, and this class does not state its unit.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public int AutoSyncInterval { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool NotifyAtCollection { get; set; }

        [Column(TypeName = "TEXT")]
        [Required]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;

        /// <summary>
        /// ShopTypeId is a byte, 0 to 255.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public byte ShopTypeId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? ReportLanguageCode { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool IsProductionTransferInUse { get; set; }
    }
}
