using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.PendingNRT;

/// <summary>One casing of a review (the header may not be stored yet: Id 0) for the casing details page.</summary>
public class PendingNRTDetailNavigationParameter
{
    public PendingNRTHeader Header { get; set; } = null!;
    public PendingNRTDetail Detail { get; set; } = null!;
    public ICachedMasterDataProvider? CachedMasterData { get; set; }
}
