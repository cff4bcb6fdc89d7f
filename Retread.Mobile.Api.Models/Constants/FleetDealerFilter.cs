/*
 * Both is its own value, 2, and not Fleet and Dealer combined, since 0 or 1 gives 1.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum FleetDealerFilter : int
    {
        Fleet = 0,
        Dealer = 1,
        Both = 2
    }
}
