/*
 * Int brand ids with a single member, 1; the default value 0 names none.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum RetreadBrandId : int
    {
        Fennovik = 1
    }
}
