/*
 * Byte account kinds 1–4; the default value 0 names no member.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum AccountTypeIds : byte
    {
        Local = 1,
        National = 2,
        Retreader = 3,
        CashAccount = 4
    }
}
