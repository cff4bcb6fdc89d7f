/*
 * Int options Hide, Show, Require and RequireAtCollection, numbered 1–4.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum CasingValueOption : int
    {
        Hide = 1,
        Show = 2,
        Require = 3,
        RequireAtCollection = 4
    }
}
