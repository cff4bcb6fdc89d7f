/*
 * Flattens one retread product into its size, brand and pattern. Each part has an id and a name,
 * and the brand and pattern also have active and deleted flags. It adds the product OTD, a comment
 * and the linked shops.
 */
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models
{
    public class RetreadSizeBrandPattern : BaseApiModel
    {
        public int SizeId { get; set; }
        public string SizeName { get; set; }
        /// <summary>
        /// Brand, pattern and product ids are long here, while TireSizeBrandPattern uses int for
        /// the same ids.
        /// </summary>
        public long BrandId { get; set; }
        public string BrandName { get; set; }
        public string BrandCode { get; set; }
        public bool IsBrandActive { get; set; }
        public bool IsBrandDeleted { get; set; }
        public long PatternId { get; set; }
        public string PatternName { get; set; }
        public bool IsPatternActive { get; set; }
        public bool IsPatternDeleted { get; set; }
        public long ProductId { get; set; }
        public decimal? ProductOTD { get; set; }
        public string ProductComment { get; set; }
        // List of Ids that this SizeBrandPattern is linked too \ Associated with.
        public List<long> RetreadShopIds { get; set; } = new List<long>();
    }
}
