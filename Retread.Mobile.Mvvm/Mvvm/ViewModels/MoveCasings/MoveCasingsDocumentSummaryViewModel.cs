/*
 * Shows a move-casing note and its casings, and rebuilds them from the server every time the page
 * appears. BarcodeList mixes casings the server holds (Casing set) with export scans still
 * processing or refused (Casing null). Sort keeps the rows without a casing on top, recounts
 * ScannedCasingCount, and runs after every change to the list. Exports add casings through
 * ScanAsync, which looks each barcode up and uploads it, swapping its placeholder row for the
 * casing or marking it refused. Stock-to-fleet notes have scanning off and add or edit casings on
 * their own page. Completing runs the duplicate check, then the e-mail modal, then the server
 * call, stopping at the first one that fails or is cancelled.
 */
using System.Net.Http;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.DocumentSummary;

namespace Retread.Mobile.Mvvm.ViewModels.MoveCasings;

/// <summary>
/// A move-casing note (the parameter: its DeliveryNoteSummary) with its casings on the server.
/// Stock to fleet: each casing is added on its own screen with its new barcode, and tapped to
/// edit. Export: casings are scanned; a refused barcode stays in the list with the reason (a
/// barcode that several casings hold lets the user pick the casing). Completing checks the new
/// barcodes for duplicates (to be resolved first), then takes the e-mail report, and the server
/// closes the note.
/// </summary>
public partial class MoveCasingsDocumentSummaryViewModel : BaseViewModel
{
    /// <summary>
    /// The first key, ascending, is the default; ShowSortOptionsAsync accepts only these two keys.
    /// </summary>
    private static readonly string[] SortKeys = [MessageKeys.BarcodeAscending, MessageKeys.BarcodeDescending];

    private readonly IMoveCasingDeliveryNoteService _moveCasingService;

    [ObservableProperty] private string _title;
    [ObservableProperty] private string _fromLocation;
    [ObservableProperty] private string _toLocation;
    [ObservableProperty] private string _date;
    [ObservableProperty] private bool _isStockToFleetNote;
    [ObservableProperty] private bool _enableBarcodeScanning;
    [ObservableProperty] private int _scannedCasingCount;
    [ObservableProperty] private CasingSortOption _selectedCasingSortOption;

    public MoveCasingsDocumentSummaryViewModel(INavigationService navigationService, ILocalizationManager localizationManager, IMoveCasingDeliveryNoteService moveCasingService)
        : base(navigationService, localizationManager)
    {
        _moveCasingService = moveCasingService;
        SortByLabel = localizationManager.GetString(MessageKeys.SortBy);
        ScanToStart = localizationManager.GetString(MessageKeys.ScanToStart);
        // Set once in the constructor, so the chosen order lasts as long as this instance.
        SelectedCasingSortOption = SortOption(SortKeys[0]);
    }

    public string SortByLabel { get; }
    public string ScanToStart { get; }

    /// <summary>The note as last read.</summary>
    public DeliveryNoteSummary Note { get; private set; }

    public ObservableRangeCollection<BaseMoveCasingsCasingListItemViewModel> BarcodeList { get; } = [];

    public override Task<bool> OnNavigatingTo(object parameter)
    {
        // OnNavigatedTo relies on this being a summary, since it reads Note.Id.
        Note = parameter as DeliveryNoteSummary;
        return base.OnNavigatingTo(parameter);
    }

    /// <summary>Reads the note and its casings again, as an edit or an added casing may have changed them.</summary>
    public override async Task OnNavigatedTo()
    {
        // If the service returns null, the previous summary is kept.
        Note = await _moveCasingService.GetMoveCasingDeliveryNoteSummaryAsync(Note.Id) ?? Note;
        PageTitle = Note.DeliveryNoteNumber;
        Title = LocalizationManager.GetString(MoveCasingNotes.TitleKey(Note));
        FromLocation = Note.OriginShopName;
        ToLocation = MoveCasingNotes.Destination(Note);
        // Formatted in the current culture; null if the note has no date.
        Date = Note.DeliveryDate?.ToShortDateString();
        IsStockToFleetNote = Note.DeliveryNoteType == DeliveryNoteType.StockToFleet;
        EnableBarcodeScanning = !IsStockToFleetNote;
        try
        {
            var casings = await _moveCasingService.GetMoveCasingCasingsSummaryAsync(Note.Id);
            // Export rows with IsValid false are kept, because only casings the server accepted
            // come back from it. Every other row is rebuilt from the server's list.
            BarcodeList.ReplaceRange(BarcodeList.Where(x => x is RetreaderToRetreaderCasingListItemViewModel { IsValid: false })
                .Concat(casings.Select(Item)).ToList());
        }
        catch (HttpRequestException)
        {
            // On a network failure the old list stays and is still sorted below.
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.NoInternetConnection));
        }

        Sort();
        await base.OnNavigatedTo();
    }

    [RelayCommand]
    private Task BarcodeScannedAsync(string barcode) => ScanAsync(barcode?.Trim(), null);

    /// <summary>Stock to fleet: edit the casing's new barcode. Export: a refused barcode shows its reason, or lets the user pick among the casings that hold it.</summary>
    [RelayCommand]
    private async Task CasingTappedAsync(BaseMoveCasingsCasingListItemViewModel item)
    {
        if (item is StockToFleetCasingListItemViewModel)
        {
            // The (note, casing) tuple is what the casing page recognises as editing.
            await NavigationService.PushAsync<AddEditMoveCasingCasingViewModel, (DeliveryNoteSummary, MoveCasingCasingSummary)>((Note, item.Casing));
        }
        else if (item is RetreaderToRetreaderCasingListItemViewModel { IsValid: false, IsProcessing: false } refused)
        {
            if (refused.IsResolveLabelVisible)
            {
                // A pick re-runs the scan for that casing; since the barcode matches, the refused
                // row is replaced.
                if (await NavigationService.PushModalAsync<RetreaderToRetreaderDuplicateBarcodeViewModel, List<DeliveryNoteCasing>, RetreaderToRetreaderDuplicateBarcodeItemViewModel>(refused.DuplicateCasings) is { } chosen)
                {
                    await ScanAsync(refused.Barcode, chosen.CasingId);
                }

                return;
            }

            // Any other refusal shows its reason once, and the row is then dropped.
            await NavigationService.ShowDialogAsync(refused.StatusMessage, LocalizationManager.GetString(MessageKeys.Error));
            BarcodeList.Remove(refused);
        }
    }

    [RelayCommand]
    private async Task ShowPageOptionsAsync()
    {
        // The first option depends on the note type: add-new for stock to fleet, enter-barcode for
        // exports, so only one of the two can be returned.
        var key = await NavigationService.ShowActionSheetAsync(
            PageTitle, [MessageKeys.Delete], IsStockToFleetNote ? MessageKeys.AddNew : MessageKeys.EnterBarcode, MessageKeys.CompleteAndEmail, MessageKeys.Edit, MessageKeys.Delete);
        if (key == MessageKeys.AddNew)
        {
            await NavigationService.PushAsync<AddEditMoveCasingCasingViewModel, DeliveryNoteSummary>(Note);
        }
        else if (key == MessageKeys.EnterBarcode)
        {
            await ScanAsync((await NavigationService.ShowEnterBarcodeDialogAsync())?.Trim(), null);
        }
        else if (key == MessageKeys.CompleteAndEmail)
        {
            await CompleteAsync();
        }
        else if (key == MessageKeys.Edit)
        {
            await NavigationService.PushAsync<AddEditMoveCasingDeliveryNoteViewModel, DeliveryNoteSummary>(Note);
        }
        else if (key == MessageKeys.Delete && await NavigationService.ShowConfirmationAsync(
            LocalizationManager.GetString(MessageKeys.ThisWillPermanentlyDeleteTheDocument),
            LocalizationManager.GetString(MessageKeys.Delete),
            LocalizationManager.GetString(MessageKeys.Delete),
            LocalizationManager.GetString(MessageKeys.lblCancel)))
        {
            // A false result from the service and a network failure both end in the same failure
            // message.
            if (await Online(() => _moveCasingService.DeleteMoveCasingDeliveryNoteAsync(Note.Id)))
            {
                await NavigationService.PopAsync();
            }
            else
            {
                await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.FailedToDelete));
            }
        }
    }

    [RelayCommand]
    private async Task ShowSortOptionsAsync()
    {
        // Dismissing the sheet, or any other key, leaves the order unchanged.
        var key = await NavigationService.ShowActionSheetAsync(SortByLabel, SortKeys);
        if (SortKeys.Contains(key))
        {
            SelectedCasingSortOption = SortOption(key);
            Sort();
        }
    }

    /// <summary>Takes the casing off the note on the server.</summary>
    [RelayCommand]
    private async Task ShowItemOptionsAsync(BaseMoveCasingsCasingListItemViewModel item)
    {
        if (await NavigationService.ShowActionSheetAsync(item.Barcode, [MessageKeys.DeleteBarcode], MessageKeys.DeleteBarcode) != MessageKeys.DeleteBarcode)
        {
            return;
        }

        // A row without a casing exists only on the device, so it is removed without a server
        // call.
        if (item.Casing == null || await Online(() => _moveCasingService.DeleteMoveCasingCasingAsync(Note.Id, item.Casing.Id)))
        {
            BarcodeList.Remove(item);
            Sort();
        }
        else
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.FailedToDelete));
        }
    }

    /// <summary>
    /// New barcodes that other casings hold must get another first; then the e-mail report is
    /// written and the server closes the note.
    /// </summary>
    private async Task CompleteAsync()
    {
        // Only rows the server accepted are counted and checked; refused and processing rows are
        // left out.
        var casings = BarcodeList.Where(x => x.Casing != null).Select(x => x.Casing).ToList();
        if (casings.Count == 0)
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.NoScannedItems));
            return;
        }

        try
        {
            // The indicator is closed on the normal path and in the network-failure handler.
            NavigationService.ShowLoadingIndicator(LocalizationManager.GetString(MessageKeys.SearchingForBarcodeDuplicates));
            var duplicates = await _moveCasingService.CheckForDuplicateBarcodesAsync(casings);
            NavigationService.CloseLoadingIndicator();
            // The duplicate modal runs only when duplicates exist; a false result means they were
            // not resolved, and completion stops with a message.
            if (duplicates.Count > 0
                && !await NavigationService.PushModalAsync<MoveCasingsDuplicateBarcodeListViewModel, (DeliveryNoteSummary, List<MoveCasingsDuplicatedBarcode>), bool>((Note, duplicates)))
            {
                await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.EmailNotSentDueToDuplicateBarcodes));
                return;
            }

            // The count is set on the note before it is handed to the e-mail modal.
            Note.CasingCount = casings.Count;
            var email = await NavigationService.PushModalAsync<MoveCasingsEmailViewModel, DeliveryNoteSummary, DeliveryNoteEmailReportHistory>(Note);
            // Null means the e-mail modal was cancelled, and the note stays open.
            if (email == null)
            {
                return;
            }

            var response = await _moveCasingService.CompleteMoveCasingNoteAsync(Note.Id, email);
            if (!response.IsSuccess)
            {
                // The unknown-error code gets its own text; every other code goes through
                // ErrorText.
                await NavigationService.ShowDialogAsync(
                    response.ErrorCode == ErrorCodes.MoveCasingCompleteUnknownError ? LocalizationManager.GetString(MessageKeys.TransferCannotBeCompleted) : MoveCasingNotes.ErrorText(LocalizationManager, response.ErrorCode, response.ErrorMessage),
                    LocalizationManager.GetString(MessageKeys.Error));
                return;
            }
        }
        catch (HttpRequestException)
        {
            NavigationService.CloseLoadingIndicator();
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.NoInternetConnection));
            return;
        }

        // The toast and the return to the previous page happen only after the server accepts
        // completion.
        await NavigationService.ShowToastAsync(LocalizationManager.GetString(MessageKeys.Completed));
        await NavigationService.PopAsync();
    }

    /// <summary>
    /// Checks the barcode on the server (for the casing chosen among several, when given) and
    /// puts the casing on the note, or keeps the barcode in the list with the reason it was refused.
    /// </summary>
    private async Task ScanAsync(string barcode, long? casingId)
    {
        // Stock-to-fleet notes never scan here; a null or empty barcode is ignored.
        if (string.IsNullOrEmpty(barcode) || IsStockToFleetNote)
        {
            return;
        }

        // An existing row with the same barcode, ignoring case. A valid one blocks a repeat scan,
        // unless a casing id comes from resolving duplicates; a refused one is replaced.
        var item = BarcodeList.OfType<RetreaderToRetreaderCasingListItemViewModel>().FirstOrDefault(x => string.Equals(x.Barcode, barcode, StringComparison.OrdinalIgnoreCase));
        if (item is { IsValid: true } && casingId == null)
        {
            await NavigationService.ShowToastAsync(LocalizationManager.GetString(MessageKeys.AlreadyScanned));
            return;
        }

        // When no row matched, item is null and nothing is removed.
        BarcodeList.Remove(item);
        item = new RetreaderToRetreaderCasingListItemViewModel
        {
            Barcode = barcode,
            IsProcessing = true,
            ProcessingLabel = LocalizationManager.GetString(MessageKeys.Processing),
            ResolveLabel = LocalizationManager.GetString(MessageKeys.lblResolve),
        };
        // The placeholder goes at the top while the server works; with no casing, Sort keeps it
        // among the top rows.
        BarcodeList.Insert(0, item);
        try
        {
            var result = await _moveCasingService.LookupBarcodeAsync(new DeliveryNoteCasingQuery
            {
                DeliveryNoteId = Note.Id,
                DeliveryNoteType = Note.DeliveryNoteType,
                DeliveryNoteOriginShopId = Note.OriginShopId,
                Barcode = barcode,
                RetreadShopId = Note.RetreadShopId,
                CasingId = casingId,
                CasingGroup = Note.CasingGroup,
            });
            // The upload runs only after a successful lookup; a null upload therefore means the
            // lookup refused the barcode.
            var upload = result.IsSuccess ? await _moveCasingService.UploadMoveCasingCasingAsync(Note, result.Casing) : null;
            if (upload?.IsSuccess == true)
            {
                // Found again by reference, because other scans finishing during the awaits can
                // re-sort the list.
                BarcodeList[BarcodeList.IndexOf(item)] = Item(result.Casing);
            }
            else
            {
                // An upload error is preferred over a lookup error; duplicates from the lookup are
                // passed on so a tap can resolve them.
                item.Refuse(MoveCasingNotes.ErrorText(LocalizationManager, upload?.ErrorCode ?? result.ErrorCode, upload?.ErrorMessage ?? result.ErrorMessage), result.DuplicateCasings);
            }
        }
        catch (HttpRequestException)
        {
            // No duplicates are passed, so a tap shows the message and drops the row.
            item.Refuse(LocalizationManager.GetString(MessageKeys.NoInternetConnection), []);
        }
        finally
        {
            // Runs whatever the outcome, so the row always stops processing and the list is
            // re-sorted.
            item.IsProcessing = false;
            Sort();
        }
    }

    private BaseMoveCasingsCasingListItemViewModel Item(MoveCasingCasingSummary casing)
    {
        // The row type follows the note type, not the casing.
        BaseMoveCasingsCasingListItemViewModel item = IsStockToFleetNote
            ? new StockToFleetCasingListItemViewModel
            {
                NewBarcode = casing.NewBarcode,
                OldLabel = LocalizationManager.GetString(MessageKeys.Old),
                NewLabel = LocalizationManager.GetString(MessageKeys.New),
                ShowItemOptionsCommand = ShowItemOptionsCommand,
            }
            : new RetreaderToRetreaderCasingListItemViewModel
            {
                AccountLocation = casing.AccountLocation,
                TreadDesign = casing.TreadDesign,
                IsFinishedGoodExport = MoveCasingNotes.IsFinishedGoods(Note),
                ShowItemOptionsCommand = ShowItemOptionsCommand,
            };
        item.Casing = casing;
        item.Id = casing.Id;
        item.Barcode = casing.Barcode;
        item.ItemCode = casing.ItemCode;
        item.LineNumber = casing.LineNumber;
        item.TireSize = casing.TireSize;
        item.TireBrand = casing.TireBrand;
        item.TireSeries = casing.TireSeries;
        item.RequestedPattern = casing.RequestedPattern;
        item.RepairTypeText = casing.RepairTypeText;
        item.FinishedGoodItemTwoOrThreePartCode = casing.FinishedGoodItemTwoOrThreePartCode;
        item.IsScanned = true;
        return item;
    }

    /// <summary>Refused barcodes first, then the casings in the chosen order.</summary>
    private void Sort()
    {
        // Rows without a casing keep their current order at the top. Casings sort by barcode
        // ignoring case; for example, "b2" and "A1" ascending give "A1" then "b2".
        var refused = BarcodeList.Where(x => x.Casing == null).ToList();
        var casings = BarcodeList.Except(refused);
        casings = SelectedCasingSortOption.Key == MessageKeys.BarcodeDescending
            ? casings.OrderByDescending(x => x.Barcode, StringComparer.OrdinalIgnoreCase)
            : casings.OrderBy(x => x.Barcode, StringComparer.OrdinalIgnoreCase);
        BarcodeList.ReplaceRange(refused.Concat(casings).ToList());
        // Counts only casings the server holds, not refused or processing rows.
        ScannedCasingCount = BarcodeList.Count(x => x.Casing != null);
    }

    /// <summary>
    /// Turns network failures into false, so callers show one failure message for both a refused
    /// call and no connection.
    /// </summary>
    private async Task<bool> Online(Func<Task<bool>> call)
    {
        try
        {
            return await call();
        }
        catch (HttpRequestException)
        {
            return false;
        }
    }

    private CasingSortOption SortOption(string key) => new() { Key = key, Label = LocalizationManager.GetString(key) };
}
