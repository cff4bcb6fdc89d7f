/*
 * Only categories 2, 5 and 6 are named; any other int names no member.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum ClaimDamageCauseCategory : int
    {
        CasingRelated = 2,
        RepairRelated = 5,
        RetreadRelated = 6
    }
}
