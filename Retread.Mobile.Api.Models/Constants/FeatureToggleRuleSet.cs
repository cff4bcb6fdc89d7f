/*
 * Int rule set ids 0–3; EMIA is 0, so it is the default.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum FeatureToggleRuleSet : int
    {
        EMIA = 0,
        NA  = 1,
        LA  = 2,
        NAExperimental  = 3
    }
}
