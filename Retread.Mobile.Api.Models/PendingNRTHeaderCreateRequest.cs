/*
 * Carries the shop, the account and the optional location needed to create a header.
 */
namespace Retread.Mobile.Api.Models
{
    public class PendingNRTHeaderCreateRequest
    {
        public long RetreadShopId { get; set; }
        public long AccountId { get; set; }
        public long? AccountLocationId { get; set; }
    }
}
