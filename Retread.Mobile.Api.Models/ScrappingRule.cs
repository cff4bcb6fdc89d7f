/*
 * A named scrapping rule with its resource id and a flag for pending review.
 */
namespace Retread.Mobile.Api.Models
{
    public class ScrappingRule : BaseActiveApiModel
    {
        public string Name { get; set; }
        public bool IsActive { get; set; }
        public int ResourceId { get; set; }
        public bool IsForPendingReview { get; set; }
    }
}
