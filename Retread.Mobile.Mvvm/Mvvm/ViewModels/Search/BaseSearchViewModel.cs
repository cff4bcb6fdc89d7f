using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.Search;

/// <summary>
/// The generic picker: the items of a SearchParameter, filtered by the search text, with the
/// favourites first when they are shown. Choosing an item closes the page and returns it.
/// </summary>
public partial class BaseSearchViewModel : BaseViewModel
{
    private List<BaseSearchListItemViewModel> _items = [];

    [ObservableProperty]
    private string? _searchText;

    [ObservableProperty]
    private string? _searchPrompt;

    [ObservableProperty]
    private bool _showSearchOptions;

    [ObservableProperty]
    private string? _noResultsFoundText;

    [ObservableProperty]
    private bool _isNoResultsVisible;

    [ObservableProperty]
    private string? _errorMessage;

    [ObservableProperty]
    private bool _showFavoritesOption;

    [ObservableProperty]
    private BaseSearchListItemViewModel? _selectedItem;

    public BaseSearchViewModel(INavigationService navigationService, ILocalizationManager localizationManager)
        : base(navigationService, localizationManager)
    {
    }

    public ObservableRangeCollection<BaseSearchListItemViewModel> FilteredItems { get; } = [];

    public override Task<bool> OnNavigatingTo(object parameter)
    {
        SearchPrompt = LocalizationManager.GetString(MessageKeys.Search);
        NoResultsFoundText = LocalizationManager.GetString(MessageKeys.NoResultsFound);
        if (parameter is SearchParameter search)
        {
            PageTitle = search.PageTitle;
            ShowFavoritesOption = search.ShowFavoritesOption;
            _items = ShowFavoritesOption ? [.. search.Items.OrderByDescending(x => x.IsFavorite)] : [.. search.Items];
            if (ShowFavoritesOption && _items.LastOrDefault(x => x.IsFavorite) is { } lastFavorite && lastFavorite != _items[^1])
                lastFavorite.IsDividerEnabled = true;
        }

        FilterItems();
        return base.OnNavigatingTo(parameter);
    }

    /// <summary>
    /// Keeps the items whose texts hold the search text, in any case.
    /// </summary>
    [RelayCommand]
    protected virtual void FilterItems()
    {
        var text = SearchText?.Trim() ?? string.Empty;
        FilteredItems.ReplaceRange(_items.Where(x =>
            (x.DisplayText?.Contains(text, StringComparison.CurrentCultureIgnoreCase) ?? false)
            || (x.SecondaryDisplayText?.Contains(text, StringComparison.CurrentCultureIgnoreCase) ?? false)));
        IsNoResultsVisible = FilteredItems.Count == 0;
    }

    /// <summary>
    /// The generic picker has no further options; a picker built on it may offer some.
    /// </summary>
    [RelayCommand]
    protected virtual Task SearchOptionsAsync() => Task.CompletedTask;

    partial void OnSearchTextChanged(string? value) => FilterItems();

    partial void OnSelectedItemChanged(BaseSearchListItemViewModel? value)
    {
        if (value is null)
            return;

        _items.ForEach(x => x.IsSelected = x == value);
        _ = NavigationService.PopModalAsync(value);
    }
}
