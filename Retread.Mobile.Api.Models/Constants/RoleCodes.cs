/*
 * Int role codes numbered 1–12 without gaps; the default value 0 names no role, so a value that is
 * never set matches none of them.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum RoleCodes : int
    {
        CasingCollector = 1,
        ShopAdmin = 2,
        Operator = 3,
        MobileOperator = 4,
        BackOffice = 5,
        RegionalAdmin = 6,
        InitialInspector = 7,
        MasterAdmin = 8,
        PortalUser = 9,
        ExternalCollector = 10,
        PoSAdmin = 11,
        PoSUser = 12
    }
}
