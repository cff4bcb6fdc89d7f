using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.Casings;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;

/// <summary>A scanned finished good: a scanned tire that may be a rejected one.</summary>
public partial class FinishedGoodsListItemViewModel : CasingSummaryListItemViewModel
{
    [ObservableProperty] private bool _isRejected;
}
