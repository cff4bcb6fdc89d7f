/*
 * Holds one finished-goods line of an inventory snapshot in its own table, with the same columns
 * as CasingSnapshotDetail except CasingValue. It records the casing, its account, owner, DOT,
 * grade, item code, tire and retread ids, and the scan state. SnapshotId and CasingId have no
 * declared foreign keys.
 */
namespace Retread.Mobile.Mvvm.Data
{
    public class FinishedGoodsSnapshotDetail
    {
        /// <summary>
        /// Id is generated on add in the EF Core model, so a new row left with Id 0 receives one
        /// from SQLite on insert.
        /// </summary>
        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public long SnapshotId { get; set; }

        /// <summary>
        /// CasingId is required, so each line names exactly one casing. Nothing here stops two
        /// lines from naming the same one.
        /// </summary>
        [Required]
        [Column(TypeName = "INTEGER")]
        public long CasingId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? TimesRetreaded { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? AccountId { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? AccountLocationId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? Barcode { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool? IsRejected { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? CasingOwnerId { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? DOTYear { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? DotWeek { get; set; }

        [Column(TypeName = "TEXT")]
        public string? FinishedGoodItemTwoOrThreePartCode { get; set; }

        [Column(TypeName = "TEXT")]
        public string? Grade { get; set; }

        [Column(TypeName = "INTEGER")]
        public long ItemCodeId { get; set; }

        [Column(TypeName = "INTEGER")]
        public short? LineNumber { get; set; }

        /// <summary>
        /// ScannedLocationId is a non-nullable int, 0 until a location is given.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public int ScannedLocationId { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool IsScanned { get; set; }

        /// <summary>
        /// ScannedAt is non-nullable, so it holds DateTime.MinValue until the scan time is set.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public DateTime ScannedAt { get; set; }

        [Column(TypeName = "TEXT")]
        public string? ScannedBy { get; set; }

        /// <summary> Represents the tire brand. </summary>
        [Column(TypeName = "INTEGER")]
        public int? TireBrandId { get; set; }

        /// <summary> Represents the tire pattern. </summary>
        [Column(TypeName = "INTEGER")]
        public int? TirePatternId { get; set; }

        /// <summary> Represents the Retread pattern. </summary>
        [Column(TypeName = "INTEGER")]
        public long? RetreadPatternId { get; set; }

        /// <summary> Represents the Retread width. </summary>
        [Column(TypeName = "INTEGER")]
        public long? RetreadWidthId { get; set; }

        /// <summary> Represents the tire size. </summary>
        [Column(TypeName = "INTEGER")]
        public int? TireSizeId { get; set; }

        /// <summary> Represents the status. </summary>
        [Column(TypeName = "INTEGER")]
        public long? Status { get; set; }

        /// <summary> Represents the work order number. </summary>
        [Column(TypeName = "INTEGER")]
        public int? WorkOrderNumber { get; set; }

        /// <summary>
        /// RepairDesignationId is a byte, as on Casing.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public byte RepairDesignationId { get; set; }

        /// <summary>
        /// New rows start active and not deleted.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; } = true;

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        /// <summary>
        /// Starts false, not null, for a new row.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool? IsAddedAfterSnapshot { get; set; } = false;

        [Required]
        [Column(TypeName = "TEXT")]
        public byte[] Version { get; set; } = null!;

        /// <summary>
        /// Declared non-null but starts as null, so CreatedBy and UpdatedBy must be set before
        /// saving.
        /// </summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public string CreatedBy { get; set; } = null!;

        /// <summary>
        /// CreatedAt and UpdatedAt start at the device's local time when the object is built.
        /// </summary>
        [Column(TypeName = "TEXT")]
        [Required]
        public DateTime CreatedAt { get; set; } = DateTime.Now;

        [Required]
        [Column(TypeName = "TEXT")]
        public string UpdatedBy { get; set; } = null!;

        [Column(TypeName = "TEXT")]
        [Required]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;
    }
}
