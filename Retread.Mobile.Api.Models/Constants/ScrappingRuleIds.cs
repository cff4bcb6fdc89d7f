/*
 * The pending rules 3 and 4 pair with rules 2 and 1, in reverse order.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum ScrappingRuleIds : int
    {
        ReturnToCustomer = 1,
        ScrapAtRetreader = 2,
        PendingScrapAtRetreader = 3,
        PendingReturnToCustomer = 4
    }
}
