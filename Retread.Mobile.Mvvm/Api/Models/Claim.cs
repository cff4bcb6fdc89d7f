/*
 * Describes one claim as a SQLite row that AutoMapper maps both ways to ClaimDto. It derives from
 * BaseEntityWithFullDataAudit, so its table also holds whatever columns that base class adds.
 * Money amounts, depths and percentages are decimals in TEXT columns, where SQLite keeps their
 * exact digits instead of rounding them to floating point.
 */
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Api.Models
{
    [AutoMap(typeof(ClaimDto), ReverseMap = true)]
    public class Claim : BaseEntityWithFullDataAudit // Claims
    {
        #region properties

        /// <summary>
        /// No [Key] attribute is set, so EF Core treats Id as the key by naming convention.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? AccountId { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? AccountLocationId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? Cause { get; set; }

        /// <summary>
        /// Condition is a required long, so a claim built without one holds 0.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public long Condition { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? FailureDamageId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? FailureDamageCategoryId { get; set; }

        /// <summary>
        /// These three dates are free strings. Nothing here parses or checks their format, unlike
        /// ClaimDate below.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string? InspectionDate { get; set; }

        [Column(TypeName = "TEXT")]
        public string? MountingDate { get; set; }

        [Column(TypeName = "TEXT")]
        public string? DemountingDate { get; set; }

        [Column(TypeName = "TEXT")]
        public DateTime? ClaimDate { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? CasingPrice { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? RepairPrice { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? RTD { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? OriginalTreadDepth { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? AverageTreadRemaining { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? EndOfLifeTreadDepth { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? FleetId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? FleetDepotId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? Code { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? ClaimNumber { get; set; }

        /// <summary>
        /// Up to four separate readings, each optional. This class does not average them into
        /// AverageTreadRemaining or PercentTreadRemaining.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public decimal? TreadRemainingReading1 { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? TreadRemainingReading2 { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? TreadRemainingReading3 { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? TreadRemainingReading4 { get; set; }

        /// <summary>
        /// RetreadShopId and JobCardId are non-nullable longs, so each holds 0 until set.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public long RetreadShopId { get; set; }

        [Column(TypeName = "INTEGER")]
        public long JobCardId { get; set; }

        /// <summary>
        /// The last retread date is split into a DOT year id and a week number, the same pair that
        /// Casing stores as LastRetreadedDOTYearId and LastRetreadedWeekNumber.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public long? LastRetreadedDOTYearId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? LastRetreadedWeekNumber { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? ManufacturingDealerDOTId { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? PercentAdjustmentDue { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? PCTBrandPatternWidthMappingId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? PostClaimActionId { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? PercentTreadRemaining { get; set; }

        [Column(TypeName = "TEXT")]
        public string? Notes { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? ClaimStatusId { get; set; }

        /// <summary>ClaimAdjustmentTypeId</summary>
        [Column(TypeName = "INTEGER")]
        public int? ClaimAdjustmentTypeId { get; set; }

        /// <summary>
        /// The customer's name and address are stored on the claim itself as text, rather than
        /// looked up from an account row.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string? CustomerAccountName { get; set; }

        [Column(TypeName = "TEXT")]
        public string? CustomerAddressLine1 { get; set; }

        [Column(TypeName = "TEXT")]
        public string? CustomerAddressLine2 { get; set; }

        [Column(TypeName = "TEXT")]
        public string? CustomerRegionName { get; set; }

        [Column(TypeName = "TEXT")]
        public string? CustomerPlaceName { get; set; }

        [Column(TypeName = "TEXT")]
        public string? CustomerPostalCode { get; set; }

        /// <summary>
        /// ClaimAmount is held on its own. Nothing here derives it from the prices or from
        /// PercentAdjustmentDue.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public decimal? ClaimAmount { get; set; }

        #endregion properties
    }
}
