/*
 * Both is its own value, 2, and not a flag combination of the other two.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum MudSnowAlpineLabeling : int
    {
        MudAndSnow = 0,
        Snow = 1,
        Both = 2
    }
}
