/*
 * Int casing damage kinds 1–6, with Other last at 6.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum CasingDamageType : int
    {
        NailHole = 1,
        Minor = 2,
        Major = 3,
        Bead = 4,
        Spot = 5,
        Other = 6
    }
}
