namespace Retread.Mobile.Api.Models
{
    /// <summary>A casing status.</summary>
    [AutoMap(typeof(Shared.Models.Casing.Entities.CasingStatus), ReverseMap = true)]
    public class CasingStatus
    {
        /// <summary>The id.</summary>
        [Key]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        /// <summary>The code.</summary>
        [Column(TypeName = "INTEGER")]
        public int? Code { get; set; }

        /// <summary>Name of the.</summary>
        [Column(TypeName = "TEXT")]
        public string? Name { get; set; }

        /// <summary>The order.</summary>
        [Column(TypeName = "INTEGER")]
        public int Order { get; set; }

        /// <summary>The is active.</summary>
        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; }

        /// <summary>The is eligible for transfer note.</summary>
        [Column(TypeName = "INTEGER")]
        public bool IsEligibleForTransferNote { get; set; }

        /// <summary>The is eligible for internal transfer.</summary>
        [Column(TypeName = "INTEGER")]
        public bool IsEligibleForInternalTransfer { get; set; }

        /// <summary>The deleted.</summary>
        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; }

        /// <summary> Row Update Timestamp</summary>
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; }
    }
}
