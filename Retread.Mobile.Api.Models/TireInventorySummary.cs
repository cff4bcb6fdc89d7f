/*
 * Groups inventory by item code, size, pattern, retread pattern, grade and finished-good code, and
 * compares on-hand and scanned quantities through a variance.
 */
using System;

namespace Retread.Mobile.Api.Models
{
    public class TireInventorySummary
    {
        public long ItemCodeId { get; set; }
        public int? TireSizeId { get; set; }
        public int? TirePatternId { get; set; }
        public long? RetreadPatternId { get; set; }
        public string Grade { get; set; }
        public string FinishedGoodItemTwoOrThreePartCode { get; set; }
        public long? OnHandQuantity { get; set; }
        public long? ScannedQuantity { get; set; }
        /// <summary>
        /// The variance is stored as a value, not computed in this class.
        /// </summary>
        public long? QuantityVariance { get; set; }
        public DateTime UpdatedAt { get; set; }
    }
}
