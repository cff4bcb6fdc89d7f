/*
 * Int snapshot kinds 1–5; the customer kinds 3 and 5 each follow the finished goods or casing kind
 * they match.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum InventorySnapshotType : int
    {
        PCTInventory = 1,
        FinishedGoodsInventory = 2,
        CustomerFinishedGoodsInventory = 3,
        CasingInventory = 4,
        CustomerCasingInventory = 5
    }
}
