/*
 * Ties one brand id to a profile application through ProfileApplicationId.
 */
namespace Retread.Mobile.Api.Models
{
    public class ProfileApplicationBrandMapping : BaseActiveApiModel
    {
        public int BrandId { get; set; }
        public int ProfileApplicationId { get; set; }
    }
}
