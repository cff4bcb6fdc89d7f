namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// The stored model lets SQLite assign the int Id when it is left at 0. The three strings start
    /// as null! and map to NOT NULL columns, so a row saved without them fails.
    /// </summary>
    public class ClaimAdjustmentType
    {
        /// <summary>The ClaimAdjustmentTypeId.</summary>
        [Key]
        public int Id { get; set; }

        /// <summary>The resourceid.</summary>
        [Column(TypeName = "TEXT")]
        public string ResourceId { get; set; } = null!;

        /// <summary>The name.</summary>
        [Column(TypeName = "TEXT")]
        public string Name { get; set; } = null!;

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; }

        /// <summary> Row Create Timestamp</summary>
        [Column(TypeName = "TEXT")]
        public DateTime CreatedAt { get; set; }

        /// <summary> Row Create by</summary>
        [Column(TypeName = "TEXT")]
        public string CreatedBy { get; set; } = null!;

        /// <summary> Row Update Timestamp</summary>
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; }

        /// <summary> Row Update by</summary>
        [Column(TypeName = "TEXT")]
        public string UpdatedBy { get; set; } = null!;
    }
}
