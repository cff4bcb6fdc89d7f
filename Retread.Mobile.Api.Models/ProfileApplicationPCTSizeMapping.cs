/*
 * Ties one size id to a pattern mapping through ProfileApplicationPCTMappingId.
 */
namespace Retread.Mobile.Api.Models
{
    public class ProfileApplicationPCTSizeMapping : BaseActiveApiModel
    {
        public int SizeId { get; set; }

        public int ProfileApplicationPCTMappingId { get; set; }
    }
}
