/*
 * Int adjustment kinds 1–5, with the same names and numbers as TypeOfAdjustments.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum ClaimAdjustmentTypeIds : int
    {
        RetreadOnly = 1,
        RetreadAndRepair = 2,
        RepairOnly = 3,
        CapAndCasing = 4,
        CasingOnly = 5
    }
}
