using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.PendingNRT;

/// <summary>The review a page works on, its site, the casing that started it (if any) and the shared master-data cache.</summary>
public class PendingNRTNavigationParameter
{
    public PendingNRTHeader Header { get; set; } = null!;
    public PendingNRTCasingDetails? CasingDetails { get; set; }
    public RetreadShop Site { get; set; } = null!;
    public ICachedMasterDataProvider CachedMasterData { get; set; } = null!;
}
