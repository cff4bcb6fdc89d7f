namespace Retread.Mobile.Mvvm.Constants;

/// <summary>
/// The claim adjustment types (ClaimAdjustmentType.Id) for which the claim names the retread
/// brand, pattern and width.
/// </summary>
public enum ClaimAdjustmentTypes
{
    PostCureInflation = 1,
    MissingTreadRubber = 2,
    Other = 3,
}
