/*
 * Byte location preference ids, 1–4; each name shared with AccountPreferenceIds sits one higher
 * here, so NotRequired is 2 here and 1 there.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum AccountLocationPreferenceIds : byte
    {
        UseParentPreference = 1,
        NotRequired = 2,
        RequireAtCollection = 3,
        RequireAtInitialInspection = 4
    }
}
