/*
 * Records one pattern and size pair for a profile, retread shop, category and sub-category. Unlike
 * the version-level restriction classes, it points at ProfileId rather than a profile version.
 */
namespace Retread.Mobile.Api.Models
{
    public class ProfileRestrictedPCTSizeMapping : BaseActiveApiModel
    {
        public int ProfileId { get; set; }
        public long RetreadShopId { get; set; }
        public int ProfileApplicationCategoryId { get; set; }
        public int ProfileApplicationSubCategoryId { get; set; }
        public int PatternId { get; set; }
        public int SizeId { get; set; }
    }
}
