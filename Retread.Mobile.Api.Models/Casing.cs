/*
 * Holds one casing record as exchanged with the API, tying it to a retread shop and work order. It
 * carries values for collection, rejection, dispatch, delivery, production and casing transfer.
 * Most fields are nullable, so an unset value is null. Non-nullable ones such as RetreadShopId,
 * WorkOrderId, TireSizeId, ItemCodeId, WheelType and RepairDesignationId read as 0 or the enum's
 * zero value when unset. Raw PhotoBytes is carried next to PhotoURL.
 */
using System;
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Api.Models
{
    public class Casing : BaseActiveApiModel
    {
        public long RetreadShopId { get; set; }
        public long WorkOrderId { get; set; }
        public int? TireBrandId { get; set; }
        /// <summary>
        /// TireSizeId is non-nullable while brand and pattern ids are nullable, so a casing with no
        /// size reads as 0 rather than null.
        /// </summary>
        public int TireSizeId { get; set; }
        public int? TirePatternId { get; set; }
        public long? AccountId { get; set; }
        public long? AccountLocationId { get; set; }
        public long? RequestedPCTPatternId { get; set; }
        public int? RejectCauseId { get; set; }
        public string? Barcode { get; set; }
        /// <summary>
        /// WorkOrderNumber is kept apart from WorkOrderId, and nothing here keeps the two
        /// consistent.
        /// </summary>
        public int? WorkOrderNumber { get; set; }
        public long ItemCodeId { get; set; }
        public int? Life { get; set; }
        public decimal? MinimumRetreadDepth { get; set; }
        /// <summary>
        /// The DOT date is split into a nullable week number and a nullable year id.
        /// </summary>
        public int? DotWeek { get; set; }
        public long? DotYearId { get; set; }
        public string? TireSerialNumber { get; set; }
        public string? VehicleNumber { get; set; }
        public string? Comments { get; set; }
        public string? RejectComments { get; set; }
        public long? StatusId { get; set; }
        public string? Grade { get; set; }
        public bool? IsNew { get; set; }
        /// <summary>
        /// IsRejected is a plain bool while RejectedAt, RejectorUserId and RejectStationId are
        /// nullable, and this class does not keep them in step.
        /// </summary>
        public bool IsRejected { get; set; }
        public bool IsScrappedOnSite { get; set; }
        public bool IsReceivedByReceiver { get; set; }
        public long? ReceiverUserId { get; set; }
        public DateTime? RejectedAt { get; set; }
        public long? RejectorUserId { get; set; }
        public long? RejectStationId { get; set; }
        public DateTime? ReceivedAt { get; set; }
        public string? PhotoURL { get; set; }
        /// <summary>
        /// Final values are stored beside Barcode and TireSerialNumber, so both the first and the
        /// final barcode and serial can be held at once.
        /// </summary>
        public string? FinalBarcode { get; set; }
        public string? FinalTireSerialNumber { get; set; }
        public int? RemovalReasonId { get; set; }
        public long? DispatchedUserId { get; set; }
        public DateTime? DispatchedAt { get; set; }
        public long? DeliveryLocationId { get; set; }
        public string? DeliveryBy { get; set; }
        public DateTime? DeliveryAt { get; set; }
        public DateTime? CollectedAt { get; set; }
        public string? RFID { get; set; }
        public string? CustomerReferenceNumber { get; set; }
        public long? CasingOwnerId { get; set; }
        public long? CasingOwnerLocationId { get; set; }
        public long? RequestedPCTWidthId { get; set; }
        public int? RetreadBrandId { get; set; }
        public int? RetreadPatternId { get; set; }
        public bool? IsRegrooved { get; set; }
        public string? RTDUnit { get; set; }
        public string? DeviceInformation { get; set; }

        //Casing transfer fields
        public bool IsInCasingTransfer { get; set; }
        /// <summary>
        /// Current and original billing shop ids are stored separately, so changing one leaves the
        /// other as it was.
        /// </summary>
        public long? CurrentBillingShopId { get; set; }
        public long? OriginalBillingShopId { get; set; }
        /// <summary>
        /// A short, so the line number cannot exceed 32767.
        /// </summary>
        public short? LineNumber { get; set; }
        public bool IsMountedWheel { get; set; }
        public decimal? CasingValue { get; set; }

        /// <summary>
        /// A raw nullable int rather than an enum, so its values are not checked by this class.
        /// </summary>
        public int? ProductionResult { get; set; }
        public DateTime? ProductionDate { get; set; }
        public string? TireTag { get; set; }
        /// <summary>
        /// Non-nullable, so an unset wheel type reads as 0.
        /// </summary>
        public int WheelType { get; set; }
        public DateTime? ProductionTransferredAt { get; set; }
        public string? ProductionTransferredBy { get; set; }

        //Scrap reasons
        public int? ScrapRuleId { get; set; }

        /// <summary>
        /// These last-retread values follow the same week-plus-year-id split as DotWeek and
        /// DotYearId above.
        /// </summary>
        public int? LastDealerDOTId { get; set; }
        public int? LastRetreadedWeekNumber { get; set; }
        public long? LastRetreadedDOTYearId { get; set; }

        public bool Scanned { get; set; }
        public bool ImageUpdated { get; set; }
        /// <summary>
        /// ImageUpdated is a separate flag, and nothing in this class sets it when PhotoBytes or
        /// PhotoURL changes.
        /// </summary>
        public byte[]? PhotoBytes { get; set; }

        /// <summary>
        /// A non-nullable enum, so an unset value reads as the enum's zero value.
        /// </summary>
        public RepairDesignationIds RepairDesignationId { get; set; }

        public long? AppliedPCTPatternId { get; set; }
        public long? AppliedPCTWidthId { get; set; }
        public string? FinishedGoodItemTwoOrThreePartCode { get; set; }

        public bool? HasPreprintedLogoOnLabel { get; set; }
        public string? RetreadDOT { get; set; }
        public DateTime? ServiceAt { get; set; }
        public long? ServiceBy { get; set; }

        public string? LoadIndex1 { get; set; }
        public string? LoadIndex2 { get; set; }
        public string? SpeedSymbol { get; set; }
        /// <summary>
        /// Nullable, so null stays distinct from the enum's zero value.
        /// </summary>
        public MudSnowAlpineLabeling? MudSnowAlpineLabeling { get; set; }
    }
}
