/*
 * Marks a PCT brand-pattern-width as a favorite for a shop. It holds the stock and the minimum
 * threshold, each with a unit string, along with article and SAP numbers, roll weights, and
 * optional brand, pattern and width ids.
 */
namespace Retread.Mobile.Api.Models
{
    public class RetreadShopFavoritePCTMapping : BaseActiveApiModel
    {
        public long? RetreadShopId { get; set; }
        public decimal? Stock { get; set; }
        public string StockUnit { get; set; }
        public long PCTBrandPatternWidthId { get; set; }
        public decimal? MinimumThreshold { get; set; }
        public string MinimumThresholdUnit { get; set; }
        public string RetreaderArticleNumber { get; set; }
        public decimal? AverageRollWeight { get; set; }
        public long? PCTBrandId { get; set; }
        public long? PCTPatternId { get; set; }
        public long? PCTWidthId { get; set; }
        /// <summary>
        /// Weight per length, OTD and nominal roll weight each come as a pair of metric and
        /// imperial fields. Nothing here converts between the two, so each field of a pair is set
        /// on its own.
        /// </summary>
        public decimal? kgperm { get; set; }
        public decimal? lbperft { get; set; }
        public byte? Labeling { get; set; }
        public string SS { get; set; }
        public string SAPNumberRALLEVIA { get; set; }
        public bool? IsHotRetreading { get; set; }
        public string SAPNumberJALVIRIA { get; set; }
        public int? OTD32nd { get; set; }
        public decimal? OTDmm { get; set; }
        public decimal? NominalRollWeightLbs { get; set; }
        public decimal? NominalRollWeightKg { get; set; }
    }
}
