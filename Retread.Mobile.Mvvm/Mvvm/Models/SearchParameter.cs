using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// What the generic search page picks from: its title and the items, with the favourites marked
/// when ShowFavoritesOption is on. The page returns the chosen item.
/// </summary>
public class SearchParameter
{
    public string PageTitle { get; set; }
    public IEnumerable<BaseSearchListItemViewModel> Items { get; set; } = [];
    public bool ShowFavoritesOption { get; set; }
}
