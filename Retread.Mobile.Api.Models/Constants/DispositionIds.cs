/*
 * Int disposition ids 1–6, with Pending first and Adjustment last.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum DispositionIds : int
    {
        Pending = 1,
        Final = 2,
        Retread = 3,
        RepairOnly = 4,
        Credit = 5,
        Adjustment = 6
    }
}
