/*
 * Builds one row per casing sharing a scanned barcode, naming each casing's parts through
 * master-data lookups, and ends by closing the modal with the row the user taps. The audit type in
 * the parameter picks the source list: the finished-goods list for the two finished-goods types,
 * the casings list for any other type.
 */
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit;

/// <summary>
/// The casings that share a scanned barcode in a casing or finished-goods audit; the one the user
/// picks is returned to the caller, which scans it again by its casing id.
/// </summary>
public partial class DuplicateBarcodeViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager) : BaseViewModel(navigationService, localizationManager)
{
    public ObservableRangeCollection<DuplicateBarcodeItemViewModel> DuplicateBarcodeListItems { get; } = [];

    public string HeaderMessageLabel => LocalizationManager.GetString(MessageKeys.MultipleTiresAreAssignedThisBarcodePleaseSelectCorrectTire);
    public string DotAgeLabel => LocalizationManager.GetString(MessageKeys.DOTAge);
    public string TimesRetreadedLabel => LocalizationManager.GetString(MessageKeys.TimesRetreadedLbl);

    /// <summary>The parameter holds the audit type and the casings of that type, with the master data that names their parts.</summary>
    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // The parameter must be DuplicateBarcodeViewModelParameters, or the cast throws.
        var duplicates = (DuplicateBarcodeViewModelParameters)parameter;
        var cache = duplicates.CachedMasterData;
        PageTitle = LocalizationManager.GetString(MessageKeys.DuplicateBarcode);
        IEnumerable<TireInventorySnapshotDetail> details = duplicates.SnapshotType is InventorySnapshotType.FinishedGoodsInventory or InventorySnapshotType.CustomerFinishedGoodsInventory
            ? duplicates.FinishedGoodsDuplicateBarcodeDetails
            : duplicates.CasingsDuplicateBarcodeDetails;
        var items = new List<DuplicateBarcodeItemViewModel>();
        foreach (var detail in details)
        {
            // The DOT year is looked up first because DotAge below is built from it.
            var dotYear = await cache.GetDotYearByIdAsync(detail.DOTYear);
            items.Add(new DuplicateBarcodeItemViewModel
            {
                CasingId = detail.CasingId,
                Barcode = detail.Barcode,
                ItemCode = await cache.GetItemCodeByIdAsync(detail.ItemCodeId),
                AccountLocationName = await cache.GetAccountLocationNameByIdAsync(detail.AccountLocationId),
                AccountType = await cache.GetAccountTypeByIdAsync(detail.AccountId),
                WorkOrderNumber = detail.WorkOrderNumber,
                LineNumber = detail.LineNumber,
                TireSize = detail.TireSizeId == null ? null! : await cache.GetTireSizeByIdAsync(detail.TireSizeId.Value),
                TireBrand = await cache.GetTireBrandByIdAsync(detail.TireBrandId),
                TirePattern = await cache.GetTirePatternByIdAsync(detail.TirePatternId),
                RetreadPattern = await cache.GetRetreadPatternByIdAsync(detail.RetreadPatternId),
                RetreadWidth = await cache.GetPCTWidthByIdAsync(detail.RetreadWidthId),
                RpoLabel = detail.RepairDesignationId == RepairDesignationIds.NotIdentified ? null! : LocalizationManager.GetString(MessageKeys.RPOCasing),
                DotAge = detail.DotWeek == null ? dotYear : $"{detail.DotWeek:00}/{dotYear}",
                Life = detail.TimesRetreaded,
            });
        }

        // The list is filled in one step, only after every lookup has finished.
        DuplicateBarcodeListItems.ReplaceRange(items);
        return await base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private Task SelectCasingFromList(DuplicateBarcodeItemViewModel item) => NavigationService.PopModalAsync(item);
}
