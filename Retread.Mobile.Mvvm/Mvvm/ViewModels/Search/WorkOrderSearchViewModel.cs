/*
 * Finds the casings on the device whose barcode or RFID equals the scanned value and shows one row
 * for each work order that holds them. Tapping a row closes the modal with that row.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Collection;

namespace Retread.Mobile.Mvvm.ViewModels.Search;

/// <summary>The work orders on the device that hold a barcode (or RFID); the one picked goes back to the work order list.</summary>
public partial class WorkOrderSearchViewModel : BaseViewModel
{
    private readonly IWorkOrderService _workOrderService;
    private readonly ICachedMasterDataProvider _names;

    [ObservableProperty]
    private string? _barcodeLabel;

    [ObservableProperty]
    private WorkOrderListItemViewModel? _selectedItem;

    [ObservableProperty]
    private bool _isNoResultsVisible;

    public WorkOrderSearchViewModel(INavigationService navigationService, ILocalizationManager localizationManager, IWorkOrderService workOrderService, ICachedMasterDataProvider names)
        : base(navigationService, localizationManager)
    {
        _workOrderService = workOrderService;
        _names = names;
        PageTitle = localizationManager.GetString(MessageKeys.WorkOrders);
    }

    public string NoResultsFoundText => LocalizationManager.GetString(MessageKeys.NoResultsFound);

    public ObservableRangeCollection<WorkOrderListItemViewModel> WorkOrders { get; } = [];

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // The parameter must be a string, or the cast throws.
        var barcode = (string)parameter;
        BarcodeLabel = $"{LocalizationManager.GetString(MessageKeys.Barcode)}: {barcode}";
        // The same value is looked up as a barcode and as an RFID, so a casing can appear in both
        // lists.
        var casings = (await _workOrderService.GetLocalCasingsByBarcodeAsync(barcode)).Concat(await _workOrderService.GetLocalCasingsByRfidAsync(barcode));
        var items = new List<WorkOrderListItemViewModel>();
        // Distinct keeps each work order once, even when several casings, or both lookups, point
        // at it.
        foreach (var workOrderId in casings.Select(x => x.WorkOrderId).Distinct())
        {
            // Work orders with no local summary are skipped, so the empty message can show even
            // though casings matched.
            if (await _workOrderService.GetLocalWorkOrderSummaryByIdAsync(workOrderId) is { } summary)
                items.Add(await WorkOrderListItemViewModel.CreateAsync(summary, _names, LocalizationManager));
        }

        WorkOrders.ReplaceRange(items);
        IsNoResultsVisible = items.Count == 0;
        return await base.OnNavigatingTo(parameter);
    }

    partial void OnSelectedItemChanged(WorkOrderListItemViewModel? value)
    {
        if (value != null)
            _ = NavigationService.PopModalAsync(value);
    }
}
