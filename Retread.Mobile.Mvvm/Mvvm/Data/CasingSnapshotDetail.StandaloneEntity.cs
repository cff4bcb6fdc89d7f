/*
 * Holds one casing line of an inventory snapshot. It records which casing, its account and owner,
 * DOT, grade, item code, and tire and retread ids, plus whether, where, when and by whom it was
 * scanned, with audit fields. No foreign keys are declared, so SnapshotId and CasingId are plain
 * numbers.
 */
namespace Retread.Mobile.Mvvm.Data
{
    public class CasingSnapshotDetail
    {
        /// <summary>
        /// The EF Core model marks Id as generated on add, so a new row left at 0 gets its id from
        /// SQLite.
        /// </summary>
        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public long SnapshotId { get; set; }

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
        public decimal? CasingValue { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? DotWeek { get; set; }

        /// <summary>
        /// DOTYear is an optional long with no link declared to the DOTYear table.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public long? DOTYear { get; set; }

        [Column(TypeName = "TEXT")]
        public string? FinishedGoodItemTwoOrThreePartCode { get; set; }

        [Column(TypeName = "TEXT")]
        public string? Grade { get; set; }

        [Column(TypeName = "INTEGER")]
        public long ItemCodeId { get; set; }

        [Column(TypeName = "INTEGER")]
        public short? LineNumber { get; set; }

        /// <summary>
        /// ScannedLocationId is a required int, so a row never given a location holds 0.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public int ScannedLocationId { get; set; }

        /// <summary>
        /// IsScanned starts false. ScannedAt is non-nullable, so it holds DateTime.MinValue until
        /// set.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsScanned { get; set; }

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
        /// RepairDesignationId is a byte, matching its type on Casing.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public byte RepairDesignationId { get; set; }

        /// <summary>
        /// A new row starts active and not deleted, and IsAddedAfterSnapshot starts false rather
        /// than null.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; } = true;

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Column(TypeName = "INTEGER")]
        public bool? IsAddedAfterSnapshot { get; set; } = false;

        /// <summary>
        /// Version, CreatedBy and UpdatedBy are declared non-null but start as null, so a caller
        /// must fill CreatedBy and UpdatedBy before saving.
        /// </summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public byte[] Version { get; set; } = null!;

        [Required]
        [Column(TypeName = "TEXT")]
        public string CreatedBy { get; set; } = null!;

        /// <summary>
        /// CreatedAt and UpdatedAt start at the device's local time.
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
