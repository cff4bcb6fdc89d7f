/*
 * Carries the data for one casing label as plain settable properties: mostly strings, a few
 * nullable numbers, a set of bool flags and two item lists. Nothing here checks or derives a
 * value, so whatever fills the object decides what reaches the label.
 */
using System.Collections.Generic;

namespace Retread.Mobility.Labels.Models
{
    /// <summary>
    /// What a casing label shows; the flags decide which layout prints it.
    /// </summary>
    public class CasingDetail
    {
        public string BarcodeNumber { get; set; }
        public string ShopName { get; set; }
        public string ShopNumber { get; set; }
        public string SubCategoryType { get; set; }
        public string AccountLocation { get; set; }
        public string CasingOwnerLocation { get; set; }
        public string CollectorName { get; set; }
        public string WorkOrderNumber { get; set; }
        public string LineNumber { get; set; }
        /// <summary>
        /// Held as a string like most values here, so nothing in this class parses or totals it.
        /// </summary>
        public string WorkOrderCasingsCount { get; set; }
        public string ItemCode { get; set; }
        public string FinishedGoodItemTwoOrThreePartCode { get; set; }
        public string CustomerReferenceNumber { get; set; }
        public string VehicleNumber { get; set; }
        public string WheelTypeName { get; set; }
        public string CasingBrandName { get; set; }
        public string CasingBrandSize { get; set; }
        public string CasingBrandPattern { get; set; }
        public string SpeedLoadIndex { get; set; }
        public string SerialNumber { get; set; }
        public string DOT { get; set; }
        public string RetreadDOT { get; set; }
        /// <summary>
        /// TimesCapped and CasingDiameter are nullable, so a value that was never set stays
        /// distinct from 0 or 0.0.
        /// </summary>
        public int? TimesCapped { get; set; }
        public double? CasingDiameter { get; set; }
        public string CasingGrade { get; set; }
        public string RemainingTreadDepth { get; set; }
        public string Tag { get; set; }
        public string TreadAppliedPattern { get; set; }
        public string TreadAppliedWidth { get; set; }
        /// <summary>
        /// Dates are strings here, so their format is settled by whoever fills them, not by this
        /// class.
        /// </summary>
        public string StageDateString { get; set; }
        public string PreInspectionDate { get; set; }
        public string CasingStatusName { get; set; }
        public string CasingSecondaryStatusName { get; set; }
        public string ScrapReason { get; set; }
        public string NRTComments { get; set; }
        public string AdjustmentReason { get; set; }
        /// <summary>
        /// The bool flags default to false, so a detail built without setting them takes the plain
        /// case for every flag.
        /// </summary>
        public bool IsAdjustment { get; set; }
        public bool PrintNRT { get; set; }
        public bool IsStockReturn { get; set; }
        public bool IsRepairOnly { get; set; }
        public bool IsUseAsIs { get; set; }
        public bool IsServiceOnly { get; set; }
        public bool IsPreInspection { get; set; }
        public bool IsAlpineMarking { get; set; }
        public bool IsMSMarking { get; set; }
        public bool HasSuggestedRepairs { get; set; }
        /// <summary>
        /// Both lists start empty rather than null, so a consumer can enumerate them without a null
        /// check unless a caller assigns null.
        /// </summary>
        public List<RepairListItem> RepairList { get; set; } = new List<RepairListItem>();
        public List<ServiceListItem> ServiceList { get; set; } = new List<ServiceListItem>();
    }
}
