/*
 * Lists one work order's local casings and drives the actions on them, reloading from the service
 * after every change. LoadAsync rebuilds the header, the casing summaries with their names, and
 * the two sign-off flags. ShowCasings then sorts the cached summaries into the bound list, so a
 * sort change needs no reload. Every path that adds, edits, collects or deletes a casing first
 * calls ConfirmClearSignaturesAsync, which deletes the stored signature record only after the user
 * agrees. OnNavigatingTo must load the order first, since every command and load reads its id.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.Collection;

/// <summary>
/// The casings of one work order (its id is the parameter), in the sort order chosen: scan or
/// add casings, edit, copy or delete one, and the collector's and customer's sign-off. A scanned
/// barcode of a casing the order already lists collects it; any other opens a new casing. A
/// change to the casings clears the sign-offs, once the user agrees.
/// </summary>
public partial class CasingListViewModel : BaseViewModel
{
    private readonly IWorkOrderService _workOrderService;
    private readonly IUserSessionService _userSessionService;
    /// <summary>
    /// The same cached name provider is handed to each header built on load.
    /// </summary>
    private readonly ICachedMasterDataProvider _names;
    /// <summary>
    /// Assigned in OnNavigatingTo; every command and load reads its id from here.
    /// </summary>
    private WorkOrder _workOrder = null!;
    /// <summary>
    /// Header values from the last found summary. The header properties read it and stay null, with
    /// a casing count of 0, until the first load finds one.
    /// </summary>
    private WorkOrderListItemViewModel? _header;
    /// <summary>
    /// The summaries from the last load. They are kept so that re-sorting, the sign-off check and
    /// the mark-all check need no storage read.
    /// </summary>
    private List<WorkOrderCasingSummary> _casings = [];

    /// <summary>
    /// True when the stored record holds collector signature bytes. It is set on load and cleared
    /// when the sign-offs are dropped.
    /// </summary>
    [ObservableProperty]
    private bool _didCollectorSignOff;

    [ObservableProperty]
    private bool _didCustomerSignOff;

    [ObservableProperty]
    private CasingSortOption _selectedCasingSortOption;

    public CasingListViewModel(
        INavigationService navigationService,
        ILocalizationManager localizationManager,
        IWorkOrderService workOrderService,
        IUserSessionService userSessionService,
        ICachedMasterDataProvider names)
        : base(navigationService, localizationManager)
    {
        _workOrderService = workOrderService;
        _userSessionService = userSessionService;
        _names = names;
        PageTitle = localizationManager.GetString(MessageKeys.Casings);
        // Line number order comes first and is the initial choice, and ShowCasings falls back to
        // it for any key it does not match.
        CasingSortOptions = new[] { MessageKeys.LineNumber, MessageKeys.BarcodeAscending, MessageKeys.BarcodeDescending, MessageKeys.ItemCodeAscending, MessageKeys.ItemCodeDescending, MessageKeys.LastTouched, MessageKeys.NewestToOldest }
            .Select(x => new CasingSortOption(x, localizationManager.GetString(x))).ToList();
        // The backing field is set directly, so the change handler does not sort before any
        // casings are loaded.
        _selectedCasingSortOption = CasingSortOptions[0];
    }

    public bool EnableBarcodeScanning => true;
    public string? WorkOrderLabel => _header?.WorkOrderLabel;
    public string? WorkOrderNumber => _header?.WorkOrderNumber;
    public string? AccountName => _header?.AccountName;
    public string? AccountLocationName => _header?.AccountLocationName;
    public string? ReqDeliveryLabel => _header?.ReqDeliveryLabel;
    public DateTime? RequestedDate => _header?.RequestedDate;
    public string? AccountTypeLabel => _header?.AccountTypeLabel;
    public int? CollectedCasingCount => _header?.CollectedCasingCount;
    public int CasingCount => _header?.CasingCount ?? 0;
    public string CollectorSignOffLabel => LocalizationManager.GetString(MessageKeys.lblCollectorSignOff);
    public string CustomerSignOffLabel => LocalizationManager.GetString(MessageKeys.lblCustomerSignOff);
    public string SortByLabel => LocalizationManager.GetString(MessageKeys.SortBy);
    public string ScanToStart => LocalizationManager.GetString(MessageKeys.ScanToStart);
    public string AddNewLabel => LocalizationManager.GetString(MessageKeys.AddCasing);
    public IReadOnlyList<CasingSortOption> CasingSortOptions { get; }
    public ObservableRangeCollection<CasingListItemViewModel> CasingList { get; } = [];

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // The parameter is cast to a long work order id, and an order that is not found stops the
        // navigation.
        _workOrder = (await _workOrderService.GetWorkOrderByIdAsync((long)parameter))!;
        return _workOrder != null && await base.OnNavigatingTo(parameter);
    }

    /// <summary>The casings are read again each time the screen shows, as the screens it opens change them.</summary>
    public override async Task OnNavigatedTo()
    {
        await LoadAsync();
        await base.OnNavigatedTo();
    }

    /// <summary>
    /// Re-sorting works on the cached summaries and reads nothing from storage.
    /// </summary>
    partial void OnSelectedCasingSortOptionChanged(CasingSortOption value) => ShowCasings();

    [RelayCommand]
    private async Task BarcodeScannedAsync(string barcode)
    {
        // The scanned code is matched against each casing's barcode and, where one is set, its
        // RFID, and the first match wins.
        var casings = await _workOrderService.GetLocalCasingsAsync(_workOrder.Id) ?? [];
        if (casings.FirstOrDefault(x => x.Barcode == barcode || (x.RFID != null && x.RFID == barcode)) is not { } casing)
        {
            // An unknown code opens a new casing prefilled with that code, after the sign-off
            // check.
            await GoToCasingAsync(null, barcode, MessageKeys.msgAddCasingClearSignature);
            return;
        }

        // Only a casing that is not yet scanned needs consent to drop sign-offs, since scanning
        // one again changes nothing. Declining leaves it unscanned.
        if (!casing.Scanned && !await ConfirmClearSignaturesAsync(MessageKeys.msgMarkCasingCollectedClearSignature))
            return;

        var (isScanned, message) = await _workOrderService.MarkCasingAsScannedAsync(casing);
        // A casing already scanned shows the service's message along with the barcode, and the
        // list reloads in either case.
        if (!isScanned)
            await NavigationService.ShowDialogAsync(message, barcode);
        await LoadAsync();
    }

    [RelayCommand]
    private Task GoToCasingAddAsync() => GoToCasingAsync(null, null, MessageKeys.msgAddCasingClearSignature);

    [RelayCommand]
    private async Task GoToCasingEditAsync(CasingListItemViewModel item)
        => await GoToCasingAsync(await _workOrderService.GetLocalCasingByIdAsync(item.Id), null, MessageKeys.msgEditCasingClearSignature);

    [RelayCommand]
    private async Task ShowOptionsAsync()
    {
        // The sheet offers marking all as scanned and requesting a new tire product, and it
        // returns the chosen key.
        var action = await NavigationService.ShowActionSheetAsync(LocalizationManager.GetString(MessageKeys.OptionsMenuTitle), MessageKeys.MarkAllAsScanned, MessageKeys.RequestNewTireProduct);
        if (action == MessageKeys.RequestNewTireProduct)
        {
            await NavigationService.PushAsync<NewTireRequestViewModel>();
        }
        else if (action == MessageKeys.MarkAllAsScanned && _casings.Any(x => !x.Scanned) && await ConfirmClearSignaturesAsync(MessageKeys.msgMarkCasingCollectedClearSignature))
        {
            // This branch runs only when a cached summary is unscanned, so nothing is asked when
            // all are collected. The casings are read again from storage so that whole records are
            // saved. Each unscanned one is stamped collected now in UTC, and all are saved in one
            // call.
            var casings = (await _workOrderService.GetLocalCasingsAsync(_workOrder.Id) ?? []).Where(x => !x.Scanned).ToList();
            casings.ForEach(x => (x.Scanned, x.CollectedAt) = (true, DateTime.UtcNow));
            await _workOrderService.AddUpdateCasingsAsync(casings);
            await LoadAsync();
        }
    }

    [RelayCommand]
    private async Task ShowCasingOptionsAsync(CasingListItemViewModel item)
    {
        // Copy is offered only to users with the casings copy permission.
        var canCopy = _userSessionService.UserHasAccess(MobilePermission.Collection.Casings.Feature, MobilePermission.Collection.Casings.Operations.Copy);
        string[] actions = canCopy
            ? [MessageKeys.EditCasingDetails, MessageKeys.Copy, MessageKeys.RequestNewTireProduct, MessageKeys.DeleteCasing]
            : [MessageKeys.EditCasingDetails, MessageKeys.RequestNewTireProduct, MessageKeys.DeleteCasing];
        // The sheet is titled with the barcode, or with the RFID when there is no barcode.
        var action = await NavigationService.ShowActionSheetAsync(item.Barcode ?? item.Rfid, [MessageKeys.DeleteCasing], actions);
        if (action == MessageKeys.EditCasingDetails)
        {
            await GoToCasingEditAsync(item);
        }
        else if (action == MessageKeys.Copy)
        {
            // Copying opens its own screen with the casing id, and the new copies appear when this
            // screen shows again and reloads.
            await NavigationService.PushAsync<CopyCasingViewModel, long>(item.Id);
        }
        else if (action == MessageKeys.RequestNewTireProduct)
        {
            await NavigationService.PushAsync<NewTireRequestViewModel>();
        }
        else if (action == MessageKeys.DeleteCasing && await ConfirmClearSignaturesAsync(MessageKeys.DeleteCasingAndClearSignatures)
            && await NavigationService.ShowConfirmationAsync(
                LocalizationManager.GetString(MessageKeys.DeleteCasing) + " " + (item.Barcode ?? item.Rfid) + "?",
                LocalizationManager.GetString(MessageKeys.DeleteCasing),
                LocalizationManager.GetString(MessageKeys.Delete),
                LocalizationManager.GetString(MessageKeys.lblCancel)))
        {
            // Deleting needs two consents: first to drop any sign-offs, then for the delete
            // itself. Declining the second after accepting the first still leaves the signatures
            // deleted.
            await _workOrderService.DeleteCasingByIdAsync(item.Id);
            await LoadAsync();
        }
    }

    [RelayCommand]
    private async Task ShowSortOptionsAsync()
    {
        // A returned key that matches no option leaves the sort unchanged.
        var key = await NavigationService.ShowActionSheetAsync(SortByLabel, [.. CasingSortOptions.Select(x => x.Key)]);
        if (CasingSortOptions.FirstOrDefault(x => x.Key == key) is { } option)
            SelectedCasingSortOption = option;
    }

    [RelayCommand]
    private Task ShowCollectorSignoffAsync() => SignOffAsync(true);

    [RelayCommand]
    private Task ShowCustomerSignoffAsync() => SignOffAsync(false);

    /// <summary>The collector (or customer) signs for the casings collected; an order without any is not signed.</summary>
    private async Task SignOffAsync(bool collector)
    {
        // Sign-off needs at least one scanned casing among the loaded ones.
        if (!_casings.Any(x => x.Scanned))
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.AddCasingsBeforeSignatures));
            return;
        }

        // Both sign-offs share one record per order, and a missing record starts a new one. Only
        // the signee's name and signature are written, so the other party's stay as stored.
        var signature = await _workOrderService.GetSignatureByIdAsync(_workOrder.Id) ?? new WorkOrderSignature { WorkOrderId = _workOrder.Id };
        // The collector's name defaults to the user's first and last names, trimmed so that a
        // missing part leaves no stray space. The customer's name has no default beyond what is
        // stored.
        var result = await NavigationService.PushModalAsync<Signature.SignatureViewModel, SignatureParameter, SignatureResult>(new SignatureParameter
        {
            PageTitle = collector ? CollectorSignOffLabel : CustomerSignOffLabel,
            SigneeTitle = LocalizationManager.GetString(collector ? MessageKeys.Collector : MessageKeys.Customer),
            SigneeName = collector ? signature.CollectorName ?? $"{_userSessionService.CurrentUserContext.User.FirstName} {_userSessionService.CurrentUserContext.User.LastName}".Trim() : signature.CustomerName,
            NameIsRequiredText = LocalizationManager.GetString(collector ? MessageKeys.errCollectorNameRequired : MessageKeys.errCustomerNameRequired),
        });
        // A null result, when no signature comes back, saves nothing.
        if (result == null)
            return;

        if (collector)
            (signature.CollectorName, signature.CollectorSignature) = (result.SigneeName, result.SigneeSignatureBytes);
        else
            (signature.CustomerName, signature.CustomerSignature) = (result.SigneeName, result.SigneeSignatureBytes);
        await _workOrderService.AddUpdateSignatureAsync(signature);
        await LoadAsync();
    }

    /// <summary>Opens a casing (null: a new one, with the scanned barcode) once the sign-offs may go.</summary>
    private async Task GoToCasingAsync(WorkOrderCasing? casing, string? barcode, string clearSignaturesMessage)
    {
        // If the user declines to drop the sign-offs, the casing screen is not opened.
        if (await ConfirmClearSignaturesAsync(clearSignaturesMessage))
            await NavigationService.PushAsync<AddEditCasingViewModel, AddEditCasingViewModelParameters>(new AddEditCasingViewModelParameters { WorkOrder = _workOrder, Casing = casing, IncomingBarcode = barcode });
    }

    /// <summary>True when the order has no sign-off, or the user agrees to drop them (they are dropped).</summary>
    private async Task<bool> ConfirmClearSignaturesAsync(string message)
    {
        // With no sign-off there is nothing to drop, so no prompt appears.
        if (!DidCollectorSignOff && !DidCustomerSignOff)
            return true;

        if (!await NavigationService.ShowConfirmationAsync(
            LocalizationManager.GetString(message),
            LocalizationManager.GetString(MessageKeys.Warning),
            LocalizationManager.GetString(MessageKeys.lblOK),
            LocalizationManager.GetString(MessageKeys.lblCancel)))
            return false;

        // Both sign-offs go together because they share one record. The flags are cleared at once
        // so that later actions do not ask again before the next load.
        await _workOrderService.DeleteSignatureByIdAsync(_workOrder.Id);
        DidCollectorSignOff = DidCustomerSignOff = false;
        return true;
    }

    private async Task LoadAsync()
    {
        // If the summary is not found, the header from the last load is kept.
        if (await _workOrderService.GetLocalWorkOrderSummaryByIdAsync(_workOrder.Id) is { } summary)
            _header = await WorkOrderListItemViewModel.CreateAsync(summary, _names, LocalizationManager);
        // The casings come back with their names resolved, in storage order; sorting happens in
        // ShowCasings.
        _casings = await _workOrderService.AugmentWorkOrderCasings(await _workOrderService.GetLocalCasingsAsync(_workOrder.Id) ?? []);
        var signature = await _workOrderService.GetSignatureByIdAsync(_workOrder.Id);
        // A sign-off counts only when its signature bytes are present; a stored name alone does
        // not count.
        DidCollectorSignOff = signature?.CollectorSignature != null;
        DidCustomerSignOff = signature?.CustomerSignature != null;
        // An empty property name signals a change to every property, which refreshes all the
        // header values read from _header.
        OnPropertyChanged(string.Empty);
        ShowCasings();
    }

    private void ShowCasings()
    {
        // OrderBy is stable, so ties keep storage order. The default sorts by line number, and
        // casings without a line number come first.
        IEnumerable<WorkOrderCasingSummary> sorted = SelectedCasingSortOption.Key switch
        {
            nameof(MessageKeys.BarcodeAscending) => _casings.OrderBy(x => x.Barcode),
            nameof(MessageKeys.BarcodeDescending) => _casings.OrderByDescending(x => x.Barcode),
            nameof(MessageKeys.ItemCodeAscending) => _casings.OrderBy(x => x.ItemCode),
            nameof(MessageKeys.ItemCodeDescending) => _casings.OrderByDescending(x => x.ItemCode),
            nameof(MessageKeys.LastTouched) => _casings.OrderByDescending(x => x.UpdatedAt),
            nameof(MessageKeys.NewestToOldest) => _casings.OrderByDescending(x => x.CollectedAt),
            _ => _casings.OrderBy(x => x.LineNumber),
        };
        // The whole list is replaced in one step with new item view models built from the sorted
        // summaries.
        CasingList.ReplaceRange(sorted.Select(x => new CasingListItemViewModel
        {
            Id = x.Id,
            LineNumber = x.LineNumber,
            RowNumber = x.LineNumber?.ToString(),
            ItemCode = x.ItemCode,
            ItemCodeId = x.ItemCodeId,
            TireSize = x.TireSize,
            TireBrand = x.TireBrand,
            TireSeries = x.TireSeries,
            RequestedPattern = x.RequestedPattern,
            RequestedPCTWidth = x.RequestedPCTWidth,
            Barcode = x.Barcode,
            Rfid = x.RFID,
            IsRejected = x.IsRejected,
            Scanned = x.Scanned,
            CollectedAt = x.CollectedAt,
        }));
        // The list property itself is also signalled as changed, not just its contents.
        OnPropertyChanged(nameof(CasingList));
    }
}
