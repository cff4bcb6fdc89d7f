/*
 * Keeps the device's work orders in two bound collections: a flat list, and the same rows grouped
 * by account name. LoadAsync rebuilds both whenever the screen shows and after each download,
 * delete or upload. The page menu and the per-row menu return message keys that select the action.
 * Every upload goes through UploadAsync, which checks connectivity, duplicate barcodes and
 * uncollected casings before calling the work order service. Barcode lookups search the local
 * casings and open the casing list of the matching work order.
 */
using System.Collections.ObjectModel;
using System.Net.Http;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Mvvm.ViewModels.Collection;

/// <summary>
/// The work orders on the device, one by one or grouped by account: download the site's
/// collection requests, create, edit, delete and upload work orders (with an e-mail report), see
/// today's uploaded ones, and find the work order holding a scanned barcode.
/// </summary>
public partial class WorkOrderListViewModel : BaseViewModel
{
    private readonly IWorkOrderService _workOrderService;
    private readonly IUserSessionService _userSessionService;
    private readonly IConnectivityService _connectivityService;
    private readonly ICachedMasterDataProvider _names;

    [ObservableProperty]
    private SegmentedControlItem _selectedDisplayMode;

    [ObservableProperty]
    private bool _showGrouped;

    [ObservableProperty]
    private bool _loading;

    [ObservableProperty]
    private bool _hasWorkOrders;

    public WorkOrderListViewModel(
        INavigationService navigationService,
        ILocalizationManager localizationManager,
        IWorkOrderService workOrderService,
        IUserSessionService userSessionService,
        IConnectivityService connectivityService,
        ICachedMasterDataProvider names)
        : base(navigationService, localizationManager)
    {
        _workOrderService = workOrderService;
        _userSessionService = userSessionService;
        _connectivityService = connectivityService;
        _names = names;
        PageTitle = localizationManager.GetString(MessageKeys.WorkOrders);
        WorkOrderDisplayModes =
        [
            new SegmentedControlItem { Text = localizationManager.GetString(MessageKeys.Individual), Value = false },
            new SegmentedControlItem { Text = localizationManager.GetString(MessageKeys.Grouped), Value = true },
        ];
        // Assigned to the field rather than the property, so the change handler does not run.
        // ShowGrouped keeps its default false, which matches the Individual mode at index 0.
        _selectedDisplayMode = WorkOrderDisplayModes[0];
    }

    public bool EnableBarcodeScanning => true;

    public IList<SegmentedControlItem> WorkOrderDisplayModes { get; }

    public string EmptyListText => LocalizationManager.GetString(MessageKeys.AddWorkOrderToBegin);

    public ObservableRangeCollection<WorkOrderListItemViewModel> WorkOrders { get; } = [];

    public ObservableRangeCollection<GroupedWorkOrder> GroupedWorkOrders { get; } = [];

    public string AddNewLabel => LocalizationManager.GetString(MessageKeys.CreateNewWorkOrder);

    public bool AddNewIsVisible
        => _userSessionService.UserHasAccess(MobilePermission.Collection.WorkOrder.Feature, MobilePermission.Collection.WorkOrder.Operations.CreateCollection);

    /// <summary>The list is read again each time the screen shows, as work orders change on the screens it opens.</summary>
    public override async Task OnNavigatedTo()
    {
        await LoadAsync();
        await base.OnNavigatedTo();
    }

    /// <summary>
    /// A null mode, or one whose value is not true, shows the flat list.
    /// </summary>
    partial void OnSelectedDisplayModeChanged(SegmentedControlItem value) => ShowGrouped = value?.Value is true;

    [RelayCommand]
    private async Task ShowOptionsAsync()
    {
        var action = await NavigationService.ShowActionSheetAsync(
            LocalizationManager.GetString(MessageKeys.OptionsMenuTitle),
            MessageKeys.DownloadCollectionRequests, MessageKeys.UploadAll, MessageKeys.UploadedWorkorders, MessageKeys.EnterBarcode);
        // The sheet returns the chosen message key; any other result does nothing.
        if (action == MessageKeys.DownloadCollectionRequests)
            await DownloadAsync();
        else if (action == MessageKeys.UploadAll && WorkOrders.Count > 0)
            await UploadAsync([.. WorkOrders]);
        else if (action == MessageKeys.UploadedWorkorders)
            await NavigationService.PushAsync<UploadedWorkOrderListViewModel>();
        else if (action == MessageKeys.EnterBarcode && await NavigationService.ShowEnterBarcodeDialogAsync() is { Length: > 0 } barcode)
            await BarcodeScannedAsync(barcode);
    }

    [RelayCommand]
    private async Task ShowWorkOrderOptionsAsync(WorkOrderListItemViewModel item)
    {
        // Without the e-mail permission, the upload-and-e-mail choice is not offered.
        var canEmail = _userSessionService.UserHasAccess(MobilePermission.Collection.WorkOrder.Feature, MobilePermission.Collection.WorkOrder.Operations.Email);
        string[] actions = canEmail
            ? [MessageKeys.Edit, MessageKeys.UploadOnly, MessageKeys.UploadAndSendEmail, MessageKeys.Delete]
            : [MessageKeys.Edit, MessageKeys.UploadOnly, MessageKeys.Delete];
        var action = await NavigationService.ShowActionSheetAsync(
            LocalizationManager.GetString(MessageKeys.WorkOrder) + " " + item.WorkOrderNumber, [MessageKeys.Delete], actions);
        if (action == MessageKeys.Edit)
        {
            await NavigationService.PushAsync<AddEditWorkOrderViewModel, long?>(item.Id);
        }
        else if (action == MessageKeys.Delete && await NavigationService.ShowConfirmationAsync(
            LocalizationManager.GetString(MessageKeys.ConfirmDeleteWorkOrder),
            LocalizationManager.GetString(MessageKeys.DeleteWorkOrder),
            LocalizationManager.GetString(MessageKeys.Delete),
            LocalizationManager.GetString(MessageKeys.lblCancel)))
        {
            // Runs only after the user confirms; the reload then removes the row.
            await _workOrderService.DeleteWorkOrderAsync(item.Id);
            await LoadAsync();
        }
        else if (action == MessageKeys.UploadOnly)
        {
            await UploadAsync([item]);
        }
        else if (action == MessageKeys.UploadAndSendEmail
            && await NavigationService.PushModalAsync<WorkOrderEmailViewModel, WorkOrderListItemViewModel, CollectorEmailReportHistory>(item) is { } email)
        {
            // The report is stored before the upload. It is deleted again, by work order id, when
            // the upload does not fully succeed, so no report is left behind for a work order that
            // is still on the device.
            await _workOrderService.AddCollectorEmailReportHistoryAsync(email);
            if (!await UploadAsync([item]))
                await _workOrderService.DeleteCollectorEmailReportHistoryAsync(item.Id);
        }
    }

    /// <summary>Opens the work order's casings.</summary>
    [RelayCommand]
    private Task GoToWorkOrderAsync(WorkOrderListItemViewModel item)
        => NavigationService.PushAsync<CasingListViewModel, long>(item.Id);

    [RelayCommand]
    private Task AddNewWorkOrderAsync() => NavigationService.PushAsync<AddEditWorkOrderViewModel, long?>(null);

    /// <summary>Opens the work order holding the barcode (or RFID); when several do, the user picks one.</summary>
    [RelayCommand]
    private async Task BarcodeScannedAsync(string barcode)
    {
        // Casings that match the code as a barcode or as an RFID are combined, and several casings
        // of the same work order count once.
        var casings = (await _workOrderService.GetLocalCasingsByBarcodeAsync(barcode)).Concat(await _workOrderService.GetLocalCasingsByRfidAsync(barcode));
        var workOrderIds = casings.Select(x => x.WorkOrderId).Distinct().ToList();
        // Example: matches in work orders 7 and 9 open the search screen for the user to pick one.
        // A single id opens that row, or nothing if the row is not in the loaded list. A cancelled
        // search also opens nothing.
        var item = workOrderIds.Count switch
        {
            0 => null,
            1 => WorkOrders.FirstOrDefault(x => x.Id == workOrderIds[0]),
            _ => await NavigationService.PushModalAsync<WorkOrderSearchViewModel, string, WorkOrderListItemViewModel>(barcode),
        };
        if (workOrderIds.Count == 0)
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.BarcodeNotFoundMessage), barcode);
        else if (item != null)
            await GoToWorkOrderAsync(item);
    }

    private async Task LoadAsync()
    {
        // Loading stays true while the rows are built, each row waiting for its name lookups.
        Loading = true;
        var items = new List<WorkOrderListItemViewModel>();
        foreach (var summary in await _workOrderService.GetLocalWorkOrderSummariesAsync())
            items.Add(await WorkOrderListItemViewModel.CreateAsync(summary, _names, LocalizationManager));

        WorkOrders.ReplaceRange(items);
        // Rows without an account name share one group keyed by an empty string.
        GroupedWorkOrders.ReplaceRange(items.GroupBy(x => x.AccountName ?? string.Empty).Select(x => new GroupedWorkOrder(x.Key, x)));
        HasWorkOrders = items.Count > 0;
        Loading = false;
    }

    private async Task DownloadAsync()
    {
        // Without a connection, nothing is downloaded and the list is not reloaded.
        if (!await _connectivityService.IsInternetAvailableAsync())
            return;

        NavigationService.ShowLoadingIndicator(LocalizationManager.GetString(MessageKeys.RefreshingCollectionData));
        // Only HttpRequestException is handled. The indicator is closed on both the error path and
        // the success path before any dialog or toast appears.
        try
        {
            await _workOrderService.DownloadWorkOrdersAsync();
        }
        catch (HttpRequestException)
        {
            NavigationService.CloseLoadingIndicator();
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.PleaseTryAgain), LocalizationManager.GetString(MessageKeys.DataSyncError));
            return;
        }

        NavigationService.CloseLoadingIndicator();
        // Reloaded so that the downloaded work orders appear before the toast.
        await LoadAsync();
        await NavigationService.ShowToastAsync(LocalizationManager.GetString(MessageKeys.msgDownloadComplete));
    }

    /// <summary>
    /// Uploads the work orders once their barcodes are free on the server (the user reconciles
    /// those that are not) and the user has said what happens to the casings not scanned; true
    /// when all went up.
    /// </summary>
    private async Task<bool> UploadAsync(List<WorkOrderListItemViewModel> items)
    {
        if (!await _connectivityService.IsInternetAvailableAsync())
            return false;

        // Every work order is checked before anything is sent. A single work order whose
        // duplicates the user does not resolve stops the whole upload, including the work orders
        // that passed.
        foreach (var item in items)
        {
            if ((await _workOrderService.CheckForDuplicateBarcodesAsync(item.Id)).Count > 0
                && !await NavigationService.PushModalAsync<DuplicateBarcodeListViewModel, WorkOrderListItemViewModel, bool>(item))
            {
                await NavigationService.ShowDialogAsync(
                    LocalizationManager.GetString(MessageKeys.ProcessIncompleteDueToDuplicateBarcodes),
                    LocalizationManager.GetString(MessageKeys.DuplicateBarcodeFound) + " " + item.WorkOrderNumber);
                return false;
            }
        }

        var option = UnscannedCasingOption.SaveAsIs;
        // Example: 8 collected out of 10 casings asks the user. A null collected count compares as
        // false and never asks.
        if (items.Any(x => x.CollectedCasingCount < x.CasingCount))
        {
            var choice = await NavigationService.ShowActionSheetWithTitleAsync(
                LocalizationManager.GetString(MessageKeys.UncollectedCasingsTitle),
                LocalizationManager.GetString(MessageKeys.UncollectedCasingsMessage),
                MessageKeys.UncollectedCasingsCollectOption, MessageKeys.UncollectedCasingsMissingOption);
            // Any answer other than the two options, such as a dismissed sheet, cancels the upload
            // before anything is sent.
            if (choice != MessageKeys.UncollectedCasingsCollectOption && choice != MessageKeys.UncollectedCasingsMissingOption)
                return false;

            option = choice == MessageKeys.UncollectedCasingsMissingOption ? UnscannedCasingOption.MarkAsMissing : UnscannedCasingOption.SaveAsIs;
        }

        NavigationService.ShowLoadingIndicator(LocalizationManager.GetString(items.Count > 1 ? MessageKeys.msgUploadingAll : MessageKeys.msgUploading));
        var userId = _userSessionService.CurrentUserContext.User.Id;
        // All chosen work orders go in one request with the current user's id.
        var response = await _workOrderService.UploadWorkOrdersAsync(items.Select(x => (x.Id, userId, false)).ToList(), option);
        NavigationService.CloseLoadingIndicator();
        // Reloaded whatever the result, before the outcome is shown.
        await LoadAsync();

        var failed = response.Data?.Failed ?? [];
        if (!response.IsSuccess || failed.Count > 0)
        {
            await NavigationService.ShowDialogAsync(
                string.Join(Environment.NewLine, failed.Select(x => LocalizationManager.GetString(x.ErrorMessage)).DefaultIfEmpty(LocalizationManager.GetString(response.ErrorMessage ?? MessageKeys.UnableToUploadPleaseTryAgain))),
                LocalizationManager.GetString(MessageKeys.Error));
            // False lets ShowWorkOrderOptionsAsync delete the e-mail report it stored for this
            // upload.
            return false;
        }

        await NavigationService.ShowToastAsync(LocalizationManager.GetString(MessageKeys.Uploaded));
        return true;
    }
}
