/*
 * Requests a new tire product for an optional shop. It sends size, pattern, brand and category
 * both as names and as ids, plus a photo as raw bytes.
 */
namespace Retread.Mobile.Api.Models
{
    public class NewTireProductRequest : BaseActiveApiModel
    {
        public long? RetreadShopId { get; set; }
        public string SizeName { get; set; }
        public string PatternName { get; set; }
        public string BrandName { get; set; }
        public byte TireCategoryId { get; set; }
        public string CategoryName { get; set; }
        public int NewTirePatternGroupId { get; set; }
        public int SizeId { get; set; }
        public int BrandId { get; set; }
        public int PatternId { get; set; }
        public byte[] PhotoBytes { get; set; }
    }
}
