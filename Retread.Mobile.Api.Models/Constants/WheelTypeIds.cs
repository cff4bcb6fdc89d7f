/*
 * Int wheel kinds; NotMounted is 1, and the default value 0 names none.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum WheelTypeIds : int
    {
        NotMounted = 1,
        Aluminum = 2,
        Steel = 3
    }
}
