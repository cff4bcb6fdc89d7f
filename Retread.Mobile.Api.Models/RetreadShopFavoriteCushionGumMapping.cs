/*
 * Marks a cushion gum item as a favorite for a shop, with optional stock, a stock unit string, the
 * last activity id and the average box weight.
 */
namespace Retread.Mobile.Api.Models
{
    public class RetreadShopFavoriteCushionGumMapping : BaseActiveApiModel
    {
        public long? RetreadShopId { get; set; }
        public decimal? Stock { get; set; }
        public string StockUnit { get; set; }
        public long CushionGumId { get; set; }
        public long? LastActivityId { get; set; }
        public decimal? AverageBoxWeight { get; set; }
    }
}
