/*
 * Lists the casings of a work order whose barcodes the server reports as held elsewhere, and has
 * the user resolve each one. OnNavigatingTo joins the server's duplicate report with the augmented
 * local casings to build the rows. A replacement barcode is checked first against local casings
 * and then against the server, and only a barcode that passes both is written to the stored casing
 * and marks the row reconciled. Deleting a casing removes it from the store and from the list.
 * Done closes the modal with true only when every remaining row is reconciled.
 */
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.Collection;

/// <summary>
/// The casings of a work order (the parameter) whose barcodes the server finds on other casings,
/// with where those are. Each is reconciled with a new barcode that no casing holds, or deleted;
/// Done returns true to the uploader once all are.
/// </summary>
public partial class DuplicateBarcodeListViewModel : BaseViewModel
{
    private readonly IWorkOrderService _workOrderService;
    private readonly IFeatureToggleService _featureToggleService;
    private readonly ICachedMasterDataProvider _names;
    /// <summary>
    /// Assigned in OnNavigatingTo. Until then it is null, and WorkOrderTitle uses ?. so that an
    /// early binding gets an empty string.
    /// </summary>
    private WorkOrderListItemViewModel _workOrder = null!;

    public DuplicateBarcodeListViewModel(
        INavigationService navigationService,
        ILocalizationManager localizationManager,
        IWorkOrderService workOrderService,
        IFeatureToggleService featureToggleService,
        ICachedMasterDataProvider names)
        : base(navigationService, localizationManager)
    {
        _names = names;
        _workOrderService = workOrderService;
        _featureToggleService = featureToggleService;
        PageTitle = localizationManager.GetString(MessageKeys.DuplicateBarcode);
    }

    public string HeaderLine1 => LocalizationManager.GetString(MessageKeys.DuplicateBarcodeFound);
    public string HeaderLine2 => LocalizationManager.GetString(MessageKeys.ClickOnEachCasingToAssignANewBarcode);
    /// <summary>
    /// Trim drops the joining space when the label or the number is missing.
    /// </summary>
    public string WorkOrderTitle => $"{_workOrder?.WorkOrderLabel} {_workOrder?.WorkOrderNumber}".Trim();
    public string DotAgeText => LocalizationManager.GetString(MessageKeys.DOTAge);
    public ObservableRangeCollection<DuplicateBarcodeListItemViewModel> DuplicateBarcodes { get; } = [];

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // The parameter must be a WorkOrderListItemViewModel, or the cast throws.
        _workOrder = (WorkOrderListItemViewModel)parameter;
        var duplicates = await _workOrderService.CheckForDuplicateBarcodesAsync(_workOrder.Id);
        // A null local casing list is treated as empty.
        var casings = await _workOrderService.AugmentWorkOrderCasings(await _workOrderService.GetLocalCasingsAsync(_workOrder.Id) ?? []);
        var items = new List<DuplicateBarcodeListItemViewModel>();
        foreach (var duplicate in duplicates)
        {
            // First throws if the server reports a casing id that has no matching local casing.
            var casing = casings.First(x => x.Id == duplicate.CasingId);
            items.Add(new DuplicateBarcodeListItemViewModel
            {
                CasingId = duplicate.CasingId,
                Barcode = duplicate.Barcode,
                TireSize = casing.TireSize,
                Brand = casing.TireBrand,
                Pattern = casing.TireSeries,
                DotAge = casing.DotWeek is { } week ? $"{week:00}{await _names.GetDotYearByIdAsync(casing.DotYearId)}" : null,
                RequestedPattern = casing.RequestedPattern,
                RequestedWidth = casing.RequestedPCTWidth,
                AccountText = LocalizationManager.GetString(MessageKeys.Account),
                WorkOrderText = LocalizationManager.GetString(MessageKeys.WorkOrder),
                PlantText = LocalizationManager.GetString(MessageKeys.Plant),
                Duplicates = duplicate.Duplicates,
            });
        }

        // ReplaceRange swaps all the rows in a single update.
        DuplicateBarcodes.ReplaceRange(items);
        // An empty property name tells bindings that every property changed. This refreshes
        // WorkOrderTitle, which reads a plain field that raises no notifications of its own.
        OnPropertyChanged(string.Empty);
        return await base.OnNavigatingTo(parameter);
    }

    /// <summary>Asks for a new barcode; it is kept once neither the device nor the server holds it on another casing.</summary>
    [RelayCommand]
    private async Task ReconcileListItemAsync(DuplicateBarcodeListItemViewModel item)
    {
        // The input is trimmed, and a cancelled or blank entry ends the attempt with no message.
        var barcode = (await NavigationService.ShowEnterBarcodeDialogAsync(LocalizationManager.GetString(MessageKeys.EnterReplacementBarcode)))?.Trim();
        if (string.IsNullOrEmpty(barcode))
            return;

        // This is the same nine-ASCII-digit rule used for copy barcodes, applied only when the
        // toggle is on.
        if (_featureToggleService.FeatureIsEnabled(FeatureToggles.RestrictBarcodeLenghtToNineDigits) && (barcode.Length != 9 || !barcode.All(char.IsAsciiDigit)))
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.errBarcodeLength), barcode);
            return;
        }

        // Only local casings other than this one block the barcode, so re-entering the casing's
        // own barcode passes this check.
        if ((await _workOrderService.GetLocalCasingsByBarcodeAsync(barcode)).Any(x => x.Id != item.CasingId))
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.msgCasingWithSameBarcodeExists), barcode);
            return;
        }

        // If the server still finds duplicates, the row shows the new barcode and its new
        // duplicates but stays unreconciled, and the stored casing is left unchanged.
        var check = await _workOrderService.CheckForDuplicateBarcodesAsync(item.CasingId, barcode);
        if (check.Duplicates.Count > 0)
        {
            item.Barcode = barcode;
            item.Duplicates = check.Duplicates;
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.DuplicateBarcodeFound), barcode);
            return;
        }

        // The stored casing is changed only after both checks pass. The null-forgiving operator
        // assumes the casing still exists locally.
        var casing = await _workOrderService.GetLocalCasingByIdAsync(item.CasingId);
        casing!.Barcode = barcode;
        await _workOrderService.AddUpdateCasingAsync(casing, null, null);
        item.Barcode = barcode;
        // Clearing the duplicates and setting IsReconciled is what lets Done pass this row.
        item.Duplicates = [];
        item.IsReconciled = true;
    }

    [RelayCommand]
    private async Task ShowCasingOptionsAsync(DuplicateBarcodeListItemViewModel item)
    {
        // The chosen action is compared with the two keys, and any other result, including a
        // dismissal, does nothing.
        var action = await NavigationService.ShowActionSheetAsync(item.Barcode, [MessageKeys.DeleteCasing], MessageKeys.EnterReplacementBarcode, MessageKeys.DeleteCasing);
        if (action == MessageKeys.EnterReplacementBarcode)
        {
            await ReconcileListItemAsync(item);
        }
        else if (action == MessageKeys.DeleteCasing)
        {
            // A deleted casing's row is removed, so it no longer counts against Done.
            await _workOrderService.DeleteCasingByIdAsync(item.CasingId);
            DuplicateBarcodes.Remove(item);
        }
    }

    [RelayCommand]
    private async Task DoneAsync()
    {
        // Done is blocked while any row is unreconciled. An empty list passes straight away.
        if (DuplicateBarcodes.Any(x => !x.IsReconciled))
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.DuplicateBarcodeNotReconciled), LocalizationManager.GetString(MessageKeys.NotAllDuplicateBarcodesResolved));
            return;
        }

        // Closes the modal with true as its result.
        await NavigationService.PopModalAsync(true);
    }
}
