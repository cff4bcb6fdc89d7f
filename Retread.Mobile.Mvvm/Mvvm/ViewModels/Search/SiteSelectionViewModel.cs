using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.Search;

/// <summary>
/// Picks one of the user's shops, of the shop type given as the navigation parameter (a byte,
/// ShopTypeIds), or of any type without one. The list follows the search text; the chosen shop is
/// returned to the caller.
/// </summary>
public partial class SiteSelectionViewModel : BaseViewModel
{
    private readonly IMasterDataService _masterDataService;
    private readonly IUserSessionService _userSessionService;
    private List<SiteSelectionListItemViewModel> _sites = [];

    [ObservableProperty]
    private string? _searchPlaceholder;

    [ObservableProperty]
    private string? _searchText;

    [ObservableProperty]
    private string? _noResultsText;

    [ObservableProperty]
    private bool _isNoResultsVisible;

    public SiteSelectionViewModel(INavigationService navigationService, ILocalizationManager localizationManager,
        IMasterDataService masterDataService, IUserSessionService userSessionService)
        : base(navigationService, localizationManager)
    {
        _masterDataService = masterDataService;
        _userSessionService = userSessionService;
    }

    public ObservableRangeCollection<SiteSelectionListItemViewModel> Sites { get; } = [];

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        var shopType = parameter as byte?;
        PageTitle = LocalizationManager.GetString(shopType == ShopTypeIds.PoS ? MessageKeys.lblSelectStore : MessageKeys.lblSelectSite);
        SearchPlaceholder = LocalizationManager.GetString(MessageKeys.Search);
        NoResultsText = LocalizationManager.GetString(MessageKeys.NoResultsFound);

        var shopIds = _userSessionService.CurrentUserContext.User.RetreadShopIds;
        var shops = await _masterDataService.GetRetreadShopsAsync(x => shopIds.Contains(x.Id) && (shopType == null || x.ShopTypeId == shopType));
        _sites = shops.Select(x => new SiteSelectionListItemViewModel(x)).ToList();
        FilterSites();
        return await base.OnNavigatingTo(parameter);
    }

    /// <summary>
    /// Keeps the shops whose name holds the search text, in any case.
    /// </summary>
    [RelayCommand]
    private void FilterSites()
    {
        var text = SearchText?.Trim() ?? string.Empty;
        Sites.ReplaceRange(_sites.Where(x => x.RetreadShop.UniqueName?.Contains(text, StringComparison.CurrentCultureIgnoreCase) ?? false));
        IsNoResultsVisible = Sites.Count == 0;
    }

    partial void OnSearchTextChanged(string? value) => FilterSites();

    [RelayCommand]
    private Task SelectSiteAsync(SiteSelectionListItemViewModel site)
        => NavigationService.PopModalAsync<RetreadShop>(site.RetreadShop);
}
