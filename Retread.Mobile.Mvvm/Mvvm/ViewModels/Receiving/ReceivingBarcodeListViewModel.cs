/*
 * Builds the receiving scan list for one site. Opening the page picks the site if none is passed,
 * starts its receiving session and restores the casings saved locally. OnNavigatedTo then looks up
 * again the rows that lack details. Each accepted scan is recorded in the session through
 * AcceptAsync, whose result this page, the summary and the document pages all read. Leaving
 * backwards disposes the session, after which scan and refresh do nothing.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Models.Messages;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Mvvm.ViewModels.Receiving;

/// <summary>
/// Scanning casings in at a receiving site. Each scan is looked up on the server and listed with
/// its document; a refused one is reported and left out. The casings of an unfinished session at
/// the site come back on opening, and are looked up again (refresh) for their details.
/// </summary>
public partial class ReceivingBarcodeListViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IReceivingService receivingService,
    IConnectivityService connectivityService) : BaseViewModel(navigationService, localizationManager), IDisposable
{
    /// <summary>The message shown for each look-up error code.</summary>
    private static readonly Dictionary<int, string> ErrorMessageKeys = new()
    {
        [ErrorCodes.CasingInvalidStatus] = MessageKeys.InvalidStatus,
        [ErrorCodes.CasingWrongRetreadShop] = MessageKeys.WrongSite,
        [ErrorCodes.CasingAlreadyScanned] = MessageKeys.AlreadyScanned,
        [ErrorCodes.CasingNotPartOfFleet] = MessageKeys.CasingNotPartOfFleet,
        [ErrorCodes.CasingInTransferToAnotherDestination] = MessageKeys.CasingInTransferToAnotherDestination,
        [ErrorCodes.CasingIsOnPlantToPlantNote] = MessageKeys.PlantToPlantReceiveSeparately,
        [ErrorCodes.CasingAlreadyReceived] = MessageKeys.CasingPreviouslyReceived,
        [ErrorCodes.NoteAlreadyReceived] = MessageKeys.BarcodesHasAlreadyBeenReceivedAtThisPlantContactYourAdministratorForSupport,
        [ErrorCodes.NotFound] = MessageKeys.BarcodeNotFoundMessage,
    };

    /// <summary>
    /// Null before navigation and after Dispose; scan and refresh return early while it is null.
    /// </summary>
    private IReceivingSession? _session;

    [ObservableProperty] private RetreadShop? _receivingSite;
    [ObservableProperty] private bool _isRefreshing;

    public ObservableCollection<ReceivingBarcodeListItemViewModel> Items { get; } = [];

    public string EmptyText => LocalizationManager.GetString(MessageKeys.ScanToStart);
    public string DotAgeLabel => LocalizationManager.GetString(MessageKeys.DOTAge);
    public string TimesRetreadedLabel => LocalizationManager.GetString(MessageKeys.TimesRetreadedLbl);

    /// <summary>
    /// The parameter is the receiving site; without one the user picks it (site selection), and
    /// the page does not open when none is picked. The site's session starts, and the casings
    /// saved by an earlier one are listed.
    /// </summary>
    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // The modal returns null when no site is chosen; returning false then stops the
        // navigation.
        ReceivingSite = parameter as RetreadShop ?? await NavigationService.PushModalAsync<SiteSelectionViewModel, object, RetreadShop>(null!);
        if (ReceivingSite is null)
            return false;

        PageTitle = LocalizationManager.GetString(MessageKeys.Receiving);
        _session = receivingService.InitializeReceivingSession(ReceivingSite.Id);
        // Only the restored items are used; the second element of the returned tuple is discarded.
        var (items, _) = await receivingService.GetLocalCasingsOptimizedAsync(ReceivingSite.Id);
        items.ForEach(Items.Add);
        return await base.OnNavigatingTo(parameter);
    }

    public override async Task OnNavigatedTo()
    {
        await base.OnNavigatedTo();
        // Restored rows may not yet be valid, so they are looked up again once the page is
        // visible.
        if (Items.Any(x => !x.IsValid))
        {
            await RefreshAsync();
        }
    }

    /// <summary>Leaving the site back ends its session (its casings stay saved).</summary>
    public override async Task<bool> OnNavigatingFrom(bool isForwardNavigation)
    {
        var leave = await base.OnNavigatingFrom(isForwardNavigation);
        // Forward navigation to the summary or a document keeps the session, because those pages
        // use the same session object.
        if (leave && !isForwardNavigation)
        {
            Dispose();
        }

        return leave;
    }

    [RelayCommand]
    private async Task BarcodeScannedAsync(string barcode)
    {
        if (string.IsNullOrWhiteSpace(barcode) || _session is null || !await connectivityService.IsInternetAvailableAsync())
            return;

        // The row is shown at once as processing, then either removed on refusal or filled in by
        // AcceptAsync.
        var item = new ReceivingBarcodeListItemViewModel { Barcode = barcode, IsProcessing = true };
        Items.Add(item);
        var result = await _session.LookupBarcodeAsync(barcode);
        item.IsProcessing = false;
        if (!result.Success)
        {
            Items.Remove(item);
            await NavigationService.ShowDialogAsync(ErrorMessageOf(result), barcode);
            return;
        }

        await AcceptAsync(item, result);
        // Numbered by the list's count after acceptance, for example the third row in the list
        // gets "3".
        item.EntryNumber = Items.Count.ToString();
    }

    /// <summary>Looks up again the rows that have no casing details yet.</summary>
    [RelayCommand]
    private async Task RefreshAsync()
    {
        // Rows already being looked up are skipped, so a refresh during a scan does not send them
        // twice.
        var pending = Items.Where(x => !x.IsValid && !x.IsProcessing).ToList();
        if (_session is null || pending.Count == 0 || !await connectivityService.IsInternetAvailableAsync())
        {
            // Reset on every exit path so the pull-to-refresh indicator stops even when nothing is
            // sent.
            IsRefreshing = false;
            return;
        }

        pending.ForEach(x => x.IsProcessing = true);
        var results = await _session.LookupCasingsBatchAsync(pending
            .Select(x => new ReceivingBarcodeLookupRequestMessage { CasingId = x.Casing?.Id, Barcode = x.Barcode })
            .ToList());
        // Results are paired with rows by position, so the batch answer must keep request order;
        // Zip stops at the shorter of the two lists.
        foreach (var (item, result) in pending.Zip(results))
        {
            item.IsProcessing = false;
            if (result.Success)
            {
                await AcceptAsync(item, result);
            }
            else
            {
                // A refused row stays in the list with its message, unlike a refused new scan,
                // which is removed.
                item.StatusMessage = ErrorMessageOf(result);
            }
        }

        IsRefreshing = false;
    }

    [RelayCommand]
    private async Task ShowPageOptionsAsync()
    {
        var choice = await NavigationService.ShowActionSheetAsync(
            LocalizationManager.GetString(MessageKeys.Receiving),
            [MessageKeys.ClearAll],
            MessageKeys.DocumentSummary,
            MessageKeys.ClearAll);
        // The summary opens only when at least one row has been accepted; otherwise a "no scanned
        // items" dialog is shown.
        if (choice == MessageKeys.DocumentSummary && Items.Any(x => x.IsValid))
        {
            await NavigationService.PushAsync<ReceivingSummaryViewModel, (RetreadShop, IReceivingSession)>((ReceivingSite!, _session!));
        }
        else if (choice == MessageKeys.DocumentSummary)
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.NoScannedItems));
        }
        else if (choice == MessageKeys.ClearAll && await NavigationService.ShowConfirmationAsync(
            LocalizationManager.GetString(MessageKeys.ClearAllMessage),
            LocalizationManager.GetString(MessageKeys.ClearAll),
            LocalizationManager.GetString(MessageKeys.lblOK),
            LocalizationManager.GetString(MessageKeys.lblCancel)))
        {
            // Clears the session's stored casings before the visible rows, so both end up empty.
            await _session!.ClearScannedCasingsAsync();
            Items.Clear();
        }
    }

    public void Dispose()
    {
        _session?.Dispose();
        // Set to null so later commands see no session and return early.
        _session = null;
    }

    private async Task AcceptAsync(ReceivingBarcodeListItemViewModel item, ReceivingBarcodeLookupResult result)
    {
        // Only called for a successful result, whose casing and document are assumed non-null.
        item.Casing = result.Casing!;
        item.Document = result.Document!;
        item.Barcode = result.Casing!.Barcode!;
        // Any document type other than a work order marks the row as a transfer.
        item.IsTransfer = result.Document!.DocumentType != ReceivingDocumentType.WorkOrder;
        item.IsValid = true;
        item.IsScanned = true;
        // Keeps the first scan time when a restored row is accepted again on refresh.
        item.ScannedAt ??= DateTime.Now;
        item.StatusMessage = null!;
        // Records the casing with its document in the session, the list the summary and document
        // pages group.
        await _session!.ScanCasingAsync(result.Casing, result.Document);
    }

    /// <summary>
    /// A known error code maps to its own message, for example CasingAlreadyScanned gives the
    /// AlreadyScanned text. An unknown or missing code falls back to the server's message, then to
    /// the generic receiving error.
    /// </summary>
    private string ErrorMessageOf(ReceivingBarcodeLookupResult result)
        => result.ErrorCode is int code && ErrorMessageKeys.TryGetValue(code, out var key)
            ? LocalizationManager.GetString(key)
            : result.Message ?? LocalizationManager.GetString(MessageKeys.ReceivingError);
}
