using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.Search;

/// <summary>
/// Picks one of a site's raw materials (favourite treads and cushion gums), filtered by the search
/// text; the choice is returned to the caller.
/// </summary>
public partial class RawMaterialSearchViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IMasterDataService masterDataService,
    ICachedMasterDataProvider cachedMasterData) : BaseSearchViewModel(navigationService, localizationManager)
{
    /// <summary>The parameter is the site (RetreadShop) whose raw materials are listed.</summary>
    public override async Task<bool> OnNavigatingTo(object parameter)
        => await base.OnNavigatingTo(new SearchParameter
        {
            PageTitle = LocalizationManager.GetString(MessageKeys.ItemSearch),
            Items = await GetRawMaterialsAsync(masterDataService, cachedMasterData, ((RetreadShop)parameter).Id, null!),
        });

    /// <summary>The shop's favourite treads, then its cushion gums; only those with one of the barcodes when barcodes are given.</summary>
    public static async Task<List<RawMaterialSearchListItemViewModel>> GetRawMaterialsAsync(
        IMasterDataService masterDataService, ICachedMasterDataProvider cachedMasterData, long retreadShopId, List<string> barcodes)
    {
        var items = new List<RawMaterialSearchListItemViewModel>();
        foreach (var tread in await masterDataService.GetRetreadShopFavoritePCTMappingsAsync(retreadShopId, barcodes))
        {
            var (barcode, description) = await cachedMasterData.GetRawMaterialAsync(retreadShopId, tread.PCTBrandPatternWidthId, null);
            items.Add(new RawMaterialSearchListItemViewModel(barcode, description, tread.PCTBrandPatternWidthId, null, tread.Deleted || !tread.IsActive));
        }

        foreach (var (gum, favorite) in await masterDataService.GetCushionGumsForRetreadShopAsync(retreadShopId, barcodes))
        {
            items.Add(new RawMaterialSearchListItemViewModel(gum.UniqueCode!, gum.DisplayName!, null, gum.Id, favorite.Deleted || !favorite.IsActive));
        }

        return items;
    }
}
