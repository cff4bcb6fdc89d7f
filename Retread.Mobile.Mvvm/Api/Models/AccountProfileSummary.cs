/*
 * Holds one account profile's limits for an account, or one of its locations, as a flat SQLite row
 * that AutoMapper maps both ways to AccountProfileSummaryDto. The allowed brand, pattern, size and
 * reason ids stay packed in TEXT columns instead of child tables.
 */
namespace Retread.Mobile.Api.Models
{
    [AutoMap(typeof(AccountProfileSummaryDto), ReverseMap = true)]
    [Table(nameof(AccountProfile))]
    public class AccountProfileSummary
    {
        /// <summary>
        /// Id is a string key, found by EF Core's naming convention because no [Key] attribute is
        /// set.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string Id { get; set; } = null!;

        [Column(TypeName = "INTEGER")]
        public long AccountId { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? AccountLocationId { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool AllowRPO { get; set; }

        [Column(TypeName = "TEXT")]
        public string? RestrictedNRTReasonIds { get; set; }

        [Column(TypeName = "TEXT")]
        public string? ValidPatternIds { get; set; }

        [Column(TypeName = "TEXT")]
        public string? ValidBrandIds { get; set; }

        [Column(TypeName = "TEXT")]
        public string? ValidSizeIds { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? MinRTD { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? CasingAgeInMonthsMax { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? TimesRetreadMaxLifetime { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? ProfileVersionId { get; set; }
    }
}
