using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;

/// <summary>An external scan file of the shop, chosen or not for import into the audit.</summary>
public partial class FinishedGoodsImportFileListItemViewModel : BaseListItemViewModel
{
    [ObservableProperty] private FinishedGoodsImportFile _file = null!;
    [ObservableProperty] private bool _isChecked;
    [ObservableProperty] private string _fileDate = null!;
    [ObservableProperty] private int _tireCount;
}
