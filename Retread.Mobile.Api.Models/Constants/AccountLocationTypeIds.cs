/*
 * Byte ids for location kinds, 1–4; CashAccount is 4, the same number it has in AccountTypeIds.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum AccountLocationTypeIds : byte
    {
        ProductionFacility = 1,
        PoS = 2,
        Customer = 3,
        CashAccount = 4
    }
}
