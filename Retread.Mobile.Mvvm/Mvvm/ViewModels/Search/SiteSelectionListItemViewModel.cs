using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.ViewModels.Search;

/// <summary>
/// One shop in the site list.
/// </summary>
public class SiteSelectionListItemViewModel : BaseListItemViewModel
{
    public SiteSelectionListItemViewModel(RetreadShop retreadShop) => RetreadShop = retreadShop;

    public RetreadShop RetreadShop { get; }
}
