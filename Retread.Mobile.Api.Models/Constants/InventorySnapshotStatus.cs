/*
 * Int snapshot states 1–4; the default value 0 names no state.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum InventorySnapshotStatus : int
    {
        Open = 1,
        UnderReview = 2,
        Complete = 3,
        Deleted = 4
    }
}
