/*
 * Builds the list shown when a barcode matches several casings. The casings arrive with a
 * product-return flag, and each becomes a display item by looking up its master data names.
 * Picking one closes the modal page with that item as the result. Labels are localized on every
 * navigation.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.LoadTruck;

/// <summary>
/// The casings that hold one scanned barcode (the parameter: the casings, and whether the note is
/// a product return); the one picked goes back to the caller.
/// </summary>
public partial class LoadTruckDuplicateBarcodeViewModel : BaseViewModel
{
    /// <summary>
    /// Looks up names by Id for every field the casing holds only as an Id.
    /// </summary>
    private readonly ICachedMasterDataProvider _names;

    [ObservableProperty] private string _headerMessageLabel;
    [ObservableProperty] private string _dotAgeLabel;
    [ObservableProperty] private string _timesRetreadedLabel;
    [ObservableProperty] private bool _isProductReturn;

    public LoadTruckDuplicateBarcodeViewModel(INavigationService navigationService, ILocalizationManager localizationManager, ICachedMasterDataProvider names)
        : base(navigationService, localizationManager)
    {
        _names = names;
    }

    public ObservableRangeCollection<LoadTruckDuplicateBarcodeItemViewModel> DuplicateBarcodeListItems { get; } = [];

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        PageTitle = LocalizationManager.GetString(MessageKeys.DuplicateBarcode);
        HeaderMessageLabel = LocalizationManager.GetString(MessageKeys.MultipleTiresAreAssignedThisBarcodePleaseSelectCorrectTire);
        DotAgeLabel = LocalizationManager.GetString(MessageKeys.DOTAge);
        TimesRetreadedLabel = LocalizationManager.GetString(MessageKeys.TimesRetreadedLbl);

        // Any other parameter leaves the list and the flag untouched. Casings are converted one at
        // a time, so the items keep the order of the input.
        if (parameter is ValueTuple<List<DeliveryNoteCasing>, bool> (var casings, var isProductReturn))
        {
            IsProductReturn = isProductReturn;
            var items = new List<LoadTruckDuplicateBarcodeItemViewModel>();
            foreach (var casing in casings)
            {
                items.Add(await ItemAsync(casing));
            }

            // The list is replaced in one step after all lookups finish.
            DuplicateBarcodeListItems.ReplaceRange(items);
        }

        return await base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private Task SelectCasingFromListAsync(LoadTruckDuplicateBarcodeItemViewModel selectedItem)
        => NavigationService.PopModalAsync(selectedItem);

    private async Task<LoadTruckDuplicateBarcodeItemViewModel> ItemAsync(DeliveryNoteCasing casing)
    {
        // The DOT age is the week as two digits followed by the looked-up year, so week 3 with
        // year "21" gives "0321". If either is missing it is null.
        var year = await _names.GetDotYearByIdAsync(casing.DotYearId);
        return new LoadTruckDuplicateBarcodeItemViewModel
        {
            CasingId = casing.Id,
            Barcode = casing.Barcode,
            ItemCode = await _names.GetItemCodeByIdAsync(casing.ItemCodeId),
            AccountLocationName = await _names.GetAccountLocationNameByIdAsync(casing.AccountLocationId),
            WorkorderNumberLineNumber = $"{casing.WorkOrderNumber} - {casing.LineNumber:000}",
            AccountType = await _names.GetAccountTypeByIdAsync(casing.AccountId),
            TireDetail = string.Join(" ", new[]
            {
                await _names.GetTireSizeByIdAsync(casing.TireSizeId),
                await _names.GetTireBrandByIdAsync(casing.TireBrandId),
                await _names.GetTirePatternByIdAsync(casing.TirePatternId),
            }.Where(x => !string.IsNullOrWhiteSpace(x))),
            RetreadPattern = await _names.GetRetreadPatternByIdAsync(casing.RequestedPCTPatternId),
            RetreadWidth = await _names.GetPCTWidthByIdAsync(casing.RequestedPCTWidthId),
            StatusName = await _names.GetCasingStatusByIdAsync(casing.StatusId),
            DotAge = casing.DotWeek != null && year != null ? $"{casing.DotWeek:00}{year}" : null,
            Life = casing.Life,
        };
    }
}
