/*
 * Int production outcomes 1–4; the default value 0 names no outcome.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum ProductionResultCodes : int
    {
        Completed = 1,
        Scrapped = 2,
        ReturnToCustomer = 3,
        Rejected = 4
    }
}
