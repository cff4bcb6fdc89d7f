/*
 * Same names and numbers as ClaimAdjustmentTypeIds, so a cast between the two keeps each meaning.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum TypeOfAdjustments : int
    {
        RetreadOnly = 1,
        RetreadAndRepair = 2,
        RepairOnly = 3,
        CapAndCasing = 4,
        CasingOnly = 5
    }
}
