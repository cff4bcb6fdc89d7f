/*
 * Filter for one inventory snapshot's summary detail; each nullable id, the grade and the part
 * code can narrow it further.
 */
namespace Retread.Mobile.Api.Models.Queries
{
    public class TireInventorySummaryDetailRequestQuery
    {
        public long SnapshotId { get; set; }

        /// <summary>
        /// Defaults to 0, which matches none of the ItemCodeIds constants.
        /// </summary>
        public long ItemCodeId { get; set; } = 0;

        public int? TireSizeId { get; set; }
        public int? TirePatternId { get; set; }
        public long? RetreadPatternId { get; set; }
        public string Grade { get; set; }
        public string FinishedGoodItemTwoOrThreePartCode { get; set; }
    }
}
