/*
 * Lets the user choose which casing is meant when several casings share one barcode, and returns
 * the chosen row by closing the modal. OnNavigatingTo turns the casing list parameter into display
 * rows. It looks each id up through the cached master-data provider, one casing at a time, and
 * fills the list only after every row is built. A parameter that is not a List<DeliveryNoteCasing>
 * gives an empty list.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.MoveCasings;

/// <summary>The casings that hold one barcode of a move-casing note (the parameter); the one picked goes back to the caller.</summary>
public partial class RetreaderToRetreaderDuplicateBarcodeViewModel : BaseViewModel
{
    private readonly ICachedMasterDataProvider _names;

    [ObservableProperty] private string _headerMessageLabel;
    [ObservableProperty] private string _dotAgeLabel;
    [ObservableProperty] private string _timesRetreadedLabel;

    public RetreaderToRetreaderDuplicateBarcodeViewModel(INavigationService navigationService, ILocalizationManager localizationManager, ICachedMasterDataProvider names)
        : base(navigationService, localizationManager)
    {
        _names = names;
    }

    public ObservableRangeCollection<RetreaderToRetreaderDuplicateBarcodeItemViewModel> DuplicateBarcodeListItems { get; } = [];

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        PageTitle = LocalizationManager.GetString(MessageKeys.DuplicateBarcode);
        HeaderMessageLabel = LocalizationManager.GetString(MessageKeys.MultipleTiresAreAssignedThisBarcodePleaseSelectCorrectTire);
        DotAgeLabel = LocalizationManager.GetString(MessageKeys.DOTAge);
        TimesRetreadedLabel = LocalizationManager.GetString(MessageKeys.TimesRetreadedLbl);
        var items = new List<RetreaderToRetreaderDuplicateBarcodeItemViewModel>();
        foreach (var casing in parameter as List<DeliveryNoteCasing> ?? [])
        {
            // The DOT year is fetched first because DotAge below needs both it and the week.
            var year = await _names.GetDotYearByIdAsync(casing.DotYearId);
            // The account location falls back to the retread shop name when it has none. Tread
            // design uses the applied pattern, else the requested one, and falls back to the
            // casing status when no pattern name comes back. Tire detail joins size, brand and
            // pattern, dropping blank parts. The work order shows as number - line with the line
            // padded to three digits. DotAge is the week padded to two digits followed by the year
            // text, so week 7 starts 07, and it is null when either part is missing.
            items.Add(new RetreaderToRetreaderDuplicateBarcodeItemViewModel
            {
                CasingId = casing.Id,
                Barcode = casing.Barcode,
                ItemCode = await _names.GetItemCodeByIdAsync(casing.ItemCodeId),
                AccountLocationName = await _names.GetAccountLocationNameByIdAsync(casing.AccountLocationId) ?? await _names.GetRetreadShopNameByIdAsync(casing.RetreadShopId),
                WorkorderNumberLineNumber = $"{casing.WorkOrderNumber} - {casing.LineNumber:000}",
                AccountType = await _names.GetAccountTypeByIdAsync(casing.AccountId),
                TireDetail = string.Join(" ", new[]
                {
                    await _names.GetTireSizeByIdAsync(casing.TireSizeId),
                    await _names.GetTireBrandByIdAsync(casing.TireBrandId),
                    await _names.GetTirePatternByIdAsync(casing.TirePatternId),
                }.Where(x => !string.IsNullOrWhiteSpace(x))),
                TreadDesignOrStatus = await _names.GetRetreadPatternByIdAsync(casing.AppliedPCTPatternId ?? casing.RequestedPCTPatternId) ?? await _names.GetCasingStatusByIdAsync(casing.StatusId),
                DotAge = casing.DotWeek != null && year != null ? $"{casing.DotWeek:00}{year}" : null,
                Life = casing.Life,
            });
        }

        // Replaced in one call after all lookups finish, so the view sees a single change.
        DuplicateBarcodeListItems.ReplaceRange(items);
        return await base.OnNavigatingTo(parameter);
    }

    /// <summary>
    /// The modal closes with the tapped row itself, and the caller reads the casing id and barcode
    /// from it.
    /// </summary>
    [RelayCommand]
    private Task SelectCasingFromListAsync(RetreaderToRetreaderDuplicateBarcodeItemViewModel selectedItem)
        => NavigationService.PopModalAsync(selectedItem);
}
