/*
 * Int choices for unscanned casings; SaveAsIs is 0, so it is the default.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum UnscannedCasingOption : int
    {
        SaveAsIs = 0,
        MarkAsMissing = 1,
        MoveToNewWorkOrder = 2
    }
}
