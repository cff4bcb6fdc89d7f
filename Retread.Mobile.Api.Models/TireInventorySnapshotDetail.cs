/*
 * One casing's line in a tire inventory snapshot. It records whether, when, where and by whom the
 * casing was scanned. It also holds a copy of the casing's identifying details, such as barcode,
 * item code, size, brand, pattern, grade, owner, status, work order, account and DOT data.
 */
using System;
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Api.Models
{
    public class TireInventorySnapshotDetail : BaseCompleteApiModel
    {
        public long SnapshotId { get; set; }
        public long CasingId { get; set; }
        public bool IsScanned { get; set; }
        public string ScannedBy { get; set; } 
        /// <summary>
        /// ScannedAt is a non-nullable DateTime, so a line that was never scanned still holds a
        /// value, the default unless one is set. IsScanned is what tells the two cases apart.
        /// </summary>
        public DateTime ScannedAt { get; set; }
        public bool IsAddedAfterSnapshot { get; set; }
        public int ScannedLocationId { get; set; }
        public string Barcode { get; set; }
        public long ItemCodeId { get; set; }
        public int? TireSizeId { get; set; }
        public int? TireBrandId { get; set; }
        public int? TirePatternId { get; set; }
        public long? RetreadWidthId { get; set; }
        public long? RetreadPatternId { get; set; }
        public RepairDesignationIds RepairDesignationId { get; set; }
        public string Grade { get; set; }
        public string FinishedGoodItemTwoOrThreePartCode { get; set; }
        public bool? IsRejected { get; set; }
        public long? CasingOwnerId { get; set; } // a.k.a. Shop Id
        public long? Status { get; set; } // status of the casing
        public int? WorkOrderNumber { get; set; }
        public short? LineNumber { get; set; }
        public long? AccountId { get; set; }
        public long? AccountLocationId { get; set; }
        public long? DOTYear { get; set; }
        public int? DotWeek { get; set; }
        public int? TimesRetreaded { get; set; }
    }
}
