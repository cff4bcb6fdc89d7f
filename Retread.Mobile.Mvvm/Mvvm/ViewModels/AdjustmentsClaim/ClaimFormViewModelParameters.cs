using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.ViewModels.AdjustmentsClaim;

/// <summary>
/// The casing a claim is for (its barcode, owner and shop; Id 0 for a casing not saved yet), its
/// claim when it has one, and the tire's description for the header.
/// </summary>
public class ClaimFormViewModelParameters
{
    public Casing Casing { get; set; }
    public Claim? Claim { get; set; }
    public string? TireDetails { get; set; }
}
