/*
 * Maps a damage-cause category id to the fixed list of code strings required for it; only three
 * categories have a list.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public static class ClaimDamageCauseCategoryExtensions
    {
        public static readonly IReadOnlyList<string> RepairRelatedCode = ["2401", "2402", "2404", "2405"];
        public static readonly IReadOnlyList<string> CasingRelatedCode = ["2202", "2203", "2205"];
        public static readonly IReadOnlyList<string> RetreadRelatedCode = ["2501", "2502", "2503", "2504", "2509", "2513"];

        public static IReadOnlyList<string> GetRequiredCodesForCategory(int damageCauseCategoryId)
        {
            // Any other id yields an empty array, never null, so callers can iterate the result
            // without a null check; the three lists are shared instances returned on every call.
            return damageCauseCategoryId switch
            {
                (int)ClaimDamageCauseCategory.RepairRelated => RepairRelatedCode,
                (int)ClaimDamageCauseCategory.CasingRelated => CasingRelatedCode,
                (int)ClaimDamageCauseCategory.RetreadRelated => RetreadRelatedCode,
                _ => Array.Empty<string>()
            };
        }
    }
}
