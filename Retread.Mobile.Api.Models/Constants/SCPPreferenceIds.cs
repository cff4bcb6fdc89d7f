/*
 * Byte options Leave 1 and Pickup 2; the default value 0 names neither.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum SCPPreferenceIds : byte
    {
        Leave = 1,
        Pickup = 2
    }
}
