/*
 * Int preference ids 1–3; the default value 0 names no member.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum AccountPreferenceIds : int
    {
        NotRequired = 1,
        RequireAtCollection = 2,
        RequireAtInitialInspection = 3
    }
}
