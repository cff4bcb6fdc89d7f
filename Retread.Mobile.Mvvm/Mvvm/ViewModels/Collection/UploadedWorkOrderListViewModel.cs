/*
 * Lists the work orders uploaded today and prints one when it is tapped. On each navigation to the
 * screen, the work order service's summaries for today's date become rows. Their account names
 * come from the cached master data, and the whole list is replaced in one call. Printing needs an
 * internet connection. The PDF bytes are fetched from the work order service, written to the app's
 * cache directory and passed to the print service by file path.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Storage;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.Collection;

/// <summary>The work orders the user uploaded today; tapping one prints the PDF the server builds of it.</summary>
public partial class UploadedWorkOrderListViewModel : BaseViewModel
{
    private readonly IWorkOrderService _workOrderService;
    private readonly IConnectivityService _connectivityService;
    private readonly IPrintService _printService;
    private readonly ICachedMasterDataProvider _names;

    [ObservableProperty]
    private bool _hasWorkOrders;

    public UploadedWorkOrderListViewModel(
        INavigationService navigationService,
        ILocalizationManager localizationManager,
        IWorkOrderService workOrderService,
        IConnectivityService connectivityService,
        IPrintService printService,
        ICachedMasterDataProvider names)
        : base(navigationService, localizationManager)
    {
        _workOrderService = workOrderService;
        _connectivityService = connectivityService;
        _printService = printService;
        _names = names;
        PageTitle = localizationManager.GetString(MessageKeys.UploadedWorkorders);
    }

    public string EmptyListText => LocalizationManager.GetString(MessageKeys.NoUploadedWorkorders);

    public ObservableRangeCollection<UploadedWorkOrderListItemViewModel> UploadedWorkOrders { get; } = [];

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // All rows are built first, and only then does the bound collection change, so the list
        // never shows half-built rows.
        var items = new List<UploadedWorkOrderListItemViewModel>();
        // Rows are built one after another, and each one waits for its three name lookups in turn.
        foreach (var summary in await _workOrderService.GetUploadedWordOrderSummariesByDateAsync(DateTime.Today))
        {
            // The fleet account is used when present, otherwise the dealer account. The same
            // account gives both the name and the type label, and the location follows the same
            // fleet-then-dealer order.
            var accountId = summary.FleetAccountId ?? summary.DealerAccountId;
            items.Add(new UploadedWorkOrderListItemViewModel
            {
                Id = summary.Id,
                WorkOrderLabel = LocalizationManager.GetString(MessageKeys.WorkOrder),
                WorkOrderNumber = summary.WorkOrderNumber?.ToString(),
                AccountName = await _names.GetAccountNameByIdAsync(accountId),
                AccountLocationName = await _names.GetAccountLocationNameByIdAsync(summary.FleetAccountLocationId ?? summary.DealerAccountLocationId),
                UploadedLabel = LocalizationManager.GetString(MessageKeys.Uploaded),
                CollectedDate = summary.MaxCasingCollectedAt,
                AccountTypeLabel = await _names.GetAccountTypeByIdAsync(accountId),
            });
        }

        UploadedWorkOrders.ReplaceRange(items);
        // Drives the empty-list text; a day with no uploads gives false.
        HasWorkOrders = items.Count > 0;
        return await base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private async Task PrintWorkOrderAsync(UploadedWorkOrderListItemViewModel item)
    {
        if (!await _connectivityService.IsInternetAvailableAsync(false))
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.AnInternetConnectionRequiredToDownloadPdfFile));
            return;
        }

        NavigationService.ShowLoadingIndicator(LocalizationManager.GetString(MessageKeys.PrintingWorkOrder));
        var pdf = await _workOrderService.GetPDFAsBytesAsync(item.Id);
        // The indicator is closed before the result is checked, so it closes on both the null and
        // the non-null outcome.
        NavigationService.CloseLoadingIndicator();
        if (pdf == null)
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.UnexpectedError));
            return;
        }

        // The file is named by the work order number, so printing the same work order again
        // overwrites the earlier file. A work order without a number gives WorkOrder_.pdf.
        var path = Path.Combine(FileSystem.CacheDirectory, $"WorkOrder_{item.WorkOrderNumber}.pdf");
        await File.WriteAllBytesAsync(path, pdf);
        await _printService.PrintPdfAsync(path);
    }
}
