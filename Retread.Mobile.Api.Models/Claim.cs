/*
 * Holds one claim against a casing, linked by CasingId, RetreadShopId and JobCardId. The
 * customer's name and address are held as plain strings beside AccountId and AccountLocationId,
 * and nothing here keeps them consistent. Tread readings, prices and percentages are nullable
 * decimals, so a missing value is null rather than 0. CreatedBy and UpdatedBy start as empty
 * strings rather than null.
 */
namespace Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using System;

public class Claim : BaseActiveApiModel
{
    public long CasingId { get; set; }

    public int SurrogateId { get; set; }

    public long RetreadShopId { get; set; }

    public long JobCardId { get; set; }

    public int? Code { get; set; }

    public string? Name { get; set; }

    public string? ClaimAdjustmentType { get; set; }

    public string? Cause { get; set; }

    /// <summary>
    /// A non-nullable long, so an unset condition reads as 0.
    /// </summary>
    public long Condition { get; set; }

    public decimal? RTD { get; set; }

    public DateTime? InspectionDate { get; set; }

    public DateTime? MountingDate { get; set; }

    public DateTime? DemountingDate { get; set; }

    public DateTime CreatedAt { get; set; }

    public string CreatedBy { get; set; } = string.Empty;
    
    public string UpdatedBy { get; set; } = string.Empty;
    
    /// <summary>
    /// Arrays compare by reference in C#, so two versions must be compared byte by byte, not with
    /// ==.
    /// </summary>
    public byte[]? Version { get; set; }

    /// <summary>
    /// Both bounds are non-nullable, so an unset bound reads as DateTime.MinValue rather than null.
    /// </summary>
    public DateTime ValidFrom { get; set; }

    public DateTime ValidTo { get; set; }

    public int? PostClaimActionId { get; set; }

    public int? ClaimStatusId { get; set; }

    public int? ClaimNumber { get; set; }

    public DateTime? ClaimDate { get; set; }

    public int? ManufacturingDealerDOTId { get; set; }

    public int? FleetId { get; set; }

    public int? FleetDepotId { get; set; }

    public long? AccountId { get; set; }

    public long? AccountLocationId { get; set; }

    public string? CustomerAccountName { get; set; }

    public string? CustomerAddressLine1 { get; set; }

    public string? CustomerAddressLine2 { get; set; }

    public string? CustomerPlaceName { get; set; }

    public string? CustomerRegionName { get; set; }

    public string? CustomerPostalCode { get; set; }

    /// <summary>
    /// Stored beside the ClaimAdjustmentType text, and this class does not keep the id and the text
    /// consistent.
    /// </summary>
    public int? ClaimAdjustmentTypeId { get; set; }

    public long? PCTBrandPatternWidthMappingId { get; set; }

    public int? FailureDamageCategoryId { get; set; }
    
    public int? FailureDamageId { get; set; }

    /// <summary>
    /// The four readings are stored values. AverageTreadRemaining, PercentTreadRemaining and
    /// PercentAdjustmentDue are not recomputed here when a reading changes.
    /// </summary>
    public decimal? TreadRemainingReading1 { get; set; }

    public decimal? TreadRemainingReading2 { get; set; }

    public decimal? TreadRemainingReading3 { get; set; }

    public decimal? TreadRemainingReading4 { get; set; }

    public decimal? EndOfLifeTreadDepth { get; set; }

    public int? LastRetreadedWeekNumber { get; set; }

    public long? LastRetreadedDOTYearId { get; set; }

    public decimal? AverageTreadRemaining { get; set; }

    public decimal? OriginalTreadDepth { get; set; }

    public decimal? PercentTreadRemaining { get; set; }

    public decimal? PercentAdjustmentDue { get; set; }

    public decimal? CasingPrice { get; set; }

    public string? Notes { get; set; }

    public decimal? RepairPrice { get; set; }

    /// <summary>
    /// A plain bool, so an unset value reads as false.
    /// </summary>
    public bool IsNoStoreAdjustment { get; set; }

    /// <summary>
    /// These separate brand, pattern and width ids sit beside PCTBrandPatternWidthMappingId, with
    /// nothing here tying them together.
    /// </summary>
    public long? PCTBrandId { get; set; }

    public long? PCTPatternId { get; set; }

    public long? PCTWidthId { get; set; }

}
