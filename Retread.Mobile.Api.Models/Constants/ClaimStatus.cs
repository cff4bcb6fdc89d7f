/*
 * Int claim states 1–3; Draft is 3, and the default 0 names none.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum ClaimStatus : int
    {
        Accepted = 1,
        Denied = 2,
        Draft = 3
    }
}
