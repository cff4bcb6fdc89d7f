/*
 * Byte casing group ids 1–10; the retreaders export groups 6–8 repeat groups 1–3 in the same
 * order, each five higher, so Casing 1 pairs with RetreadersExportCasing 6.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum CasingGroup : byte
    {
        Casing = 1,
        FinishedGoodProductionTransfer = 2,
        FinishedGoodNonProductionTransfer = 3,
        PendingNRT = 4,
        StockToFleet = 5,
        RetreadersExportCasing = 6,
        RetreadersExportFinishedGoodProductionTransfer = 7,
        RetreadersExportFinishedGoodNonProductionTransfer = 8,
        ServiceCheckPoint = 9,
        ProductReturn = 10
    }
}
