/*
 * Base view model for the summary screen of a load-truck note, where the user scans barcodes onto
 * the note. Each time the page appears, it reads the note and its casings again and rebuilds the
 * barcode list. A scan first checks the other notes on the device, then asks the service to look
 * the barcode up. The list item is either loaded with the casing or marked refused with a
 * localized reason. Subclasses supply the title key, header fields, edit screen and e-mail; the
 * base handles the page menu for entering a barcode, e-mail, upload and delete. Every change to
 * the list ends in Sort, which also recounts the totals.
 */
using System.Net.Http;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.LoadTruck;

/// <summary>
/// A load-truck note (the navigation parameter: its DeliveryNoteSummary) with the barcodes
/// scanned onto it. Each scan is checked on the server; a refused one stays in the list with the
/// reason (tapping it shows the reason and drops it, or, for a barcode that several casings hold,
/// lets the user pick the casing). The note can be e-mailed, uploaded, edited and deleted, and its
/// casings removed and sorted. The summary of each note type derives from it.
/// </summary>
public abstract partial class BaseLoadTruckSummaryViewModel : BaseViewModel
{
    /// <summary>
    /// The first key is the default order. Each key also serves as its label through localization
    /// and is matched against the value the action sheet returns.
    /// </summary>
    private static readonly string[] SortKeys =
        [MessageKeys.BarcodeAscending, MessageKeys.BarcodeDescending, MessageKeys.ItemCodeAscending, MessageKeys.ItemCodeDescending];

    [ObservableProperty] private string _title;
    [ObservableProperty] private string _deliveryNoteNumber;
    [ObservableProperty] private bool _isFromWeb;
    [ObservableProperty] private int _scannedCasingCount;
    [ObservableProperty] private int _scanningErrorCount;
    [ObservableProperty] private CasingSortOption _selectedCasingSortOption;

    protected BaseLoadTruckSummaryViewModel(INavigationService navigationService, ILocalizationManager localizationManager, ILoadTruckDeliveryNoteService loadTruckService)
        : base(navigationService, localizationManager)
    {
        LoadTruckService = loadTruckService;
        SortByLabel = localizationManager.GetString(MessageKeys.SortBy);
        ScanningErrorLabel = localizationManager.GetString(MessageKeys.LoadTruckError);
        ScanToStart = localizationManager.GetString(MessageKeys.ScanToStart);
        ProcessingLabel = localizationManager.GetString(MessageKeys.Processing);
        ResolveLabel = localizationManager.GetString(MessageKeys.lblResolve);
        SelectedCasingSortOption = SortOption(SortKeys[0]);
    }

    protected ILoadTruckDeliveryNoteService LoadTruckService { get; }

    /// <summary>The note as last read from the device.</summary>
    protected DeliveryNoteSummary Note { get; private set; }

    public string SortByLabel { get; }
    public string ScanningErrorLabel { get; }
    public string ScanToStart { get; }
    public string ProcessingLabel { get; }
    public string ResolveLabel { get; }

    /// <summary>
    /// Kept in Sort's order: refused and processing items first, then casings.
    /// </summary>
    public ObservableRangeCollection<LoadTruckBarcodeListItemViewModel> BarcodeList { get; } = [];

    public override Task<bool> OnNavigatingTo(object parameter)
    {
        // A parameter that is not a summary leaves Note null, and then OnNavigatedTo and ScanAsync
        // do nothing.
        Note = parameter as DeliveryNoteSummary;
        return base.OnNavigatingTo(parameter);
    }

    /// <summary>Reads the note and its casings again, as an edit may have changed it.</summary>
    public override async Task OnNavigatedTo()
    {
        // Runs on every appearance, including the return from the edit screen, and is called
        // directly after a casing is removed.
        if (Note != null && await LoadTruckService.GetLocalLoadTruckDeliveryNoteByIdAsync(Note.Id) is { } note)
        {
            Note = await LoadTruckService.AugmentDeliveryNote(note);
            Title = LocalizationManager.GetString(TitleKey);
            DeliveryNoteNumber = Note.DeliveryNoteNumber;
            IsFromWeb = Note.IsFromWeb;
            ShowHeader(Note);

            List<LoadTruckCasingSummary> casings;
            // When the first read fails with a network error, it is repeated once with the flag
            // false; any other exception, or a failure of the retry, propagates.
            try
            {
                casings = await LoadTruckService.GetLoadTruckCasingsAsync(Note.Id);
            }
            catch (HttpRequestException)
            {
                casings = await LoadTruckService.GetLoadTruckCasingsAsync(Note.Id, false);
            }

            // The list is rebuilt from the stored casings only, so refused barcodes kept in memory
            // are dropped whenever the page reloads.
            BarcodeList.ReplaceRange(casings.Select(x =>
            {
                var item = new LoadTruckBarcodeListItemViewModel();
                item.Load(x);
                return item;
            }));
            Sort();
        }

        await base.OnNavigatedTo();
    }

    /// <summary>The message key of the note type's name, shown above its number.</summary>
    protected abstract string TitleKey { get; }

    /// <summary>Whether the note is a product return (the duplicate list then shows the account type).</summary>
    protected virtual bool IsProductReturn => false;

    /// <summary>Shows the note's own header fields.</summary>
    protected abstract void ShowHeader(DeliveryNoteSummary note);

    /// <summary>Opens the note's edit screen.</summary>
    protected abstract Task EditAsync();

    /// <summary>Lets the user write the note's e-mail report; null when cancelled.</summary>
    protected abstract Task<DeliveryNoteEmailReportHistory> ComposeEmailAsync();

    protected virtual Task<bool> ConfirmUploadAsync() => NavigationService.ShowUploadNoteConfirmationAsync(LocalizationManager);

    protected virtual string UploadedMessageKey => MessageKeys.Uploaded;

    /// <summary>
    /// Surrounding spaces are trimmed; a null or empty barcode is then ignored by ScanAsync.
    /// </summary>
    [RelayCommand]
    private Task BarcodeScannedAsync(string barcode) => ScanAsync(barcode?.Trim(), null);

    /// <summary>
    /// A barcode that several casings hold opens the list to pick one, which is then checked; any
    /// other refusal is shown and the barcode leaves the list.
    /// </summary>
    [RelayCommand]
    private async Task ShowItemErrorAsync(LoadTruckBarcodeListItemViewModel item)
    {
        if (item == null || item.IsValid || item.IsProcessing)
        {
            return;
        }

        if (item.ContainsDuplicateCasings)
        {
            // The product-return flag goes along with the duplicates. The chosen casing's id
            // repeats the scan for the same barcode, and that id also bypasses the already-scanned
            // check.
            var chosen = await NavigationService.PushModalAsync<LoadTruckDuplicateBarcodeViewModel, (List<DeliveryNoteCasing>, bool), LoadTruckDuplicateBarcodeItemViewModel>((item.DuplicateCasings, IsProductReturn));
            if (chosen != null)
            {
                await ScanAsync(item.Barcode, chosen.CasingId);
            }

            return;
        }

        await NavigationService.ShowDialogAsync(item.StatusMessage, LocalizationManager.GetString(MessageKeys.LoadTruckError));
        // Order is unchanged, so only the totals need recounting.
        BarcodeList.Remove(item);
        Recount();
    }

    [RelayCommand]
    private async Task ShowCasingOptionsAsync(LoadTruckBarcodeListItemViewModel item)
    {
        // Any answer other than the remove key, such as cancel, does nothing.
        if (await NavigationService.ShowActionSheetAsync(item.Barcode, [MessageKeys.RemoveCasing], MessageKeys.RemoveCasing) == MessageKeys.RemoveCasing)
        {
            await RemoveCasingAsync(item);
        }
    }

    /// <summary>Takes the casing off the note (a casing of a server note stays on it, unloaded).</summary>
    [RelayCommand]
    private async Task RemoveCasingAsync(LoadTruckBarcodeListItemViewModel item)
    {
        if (item?.Casing == null)
        {
            return;
        }

        // After removal the whole page is reloaded from the device, rather than just dropping the
        // item.
        await LoadTruckService.RemoveScannedCasing(item.Casing);
        await OnNavigatedTo();
    }

    [RelayCommand]
    private async Task ShowSortOptionsAsync()
    {
        var key = await NavigationService.ShowActionSheetAsync(SortByLabel, SortKeys);
        // A cancelled sheet returns a value outside the keys and leaves the order as it was.
        if (SortKeys.Contains(key))
        {
            SelectedCasingSortOption = SortOption(key);
            Sort();
        }
    }

    [RelayCommand]
    private async Task ShowPageOptionsAsync()
    {
        var key = await NavigationService.ShowActionSheetAsync(
            PageTitle, [MessageKeys.Delete], MessageKeys.EnterBarcode, MessageKeys.EmailNote, MessageKeys.lblUpload, MessageKeys.Edit, MessageKeys.Delete);
        if (key == MessageKeys.EnterBarcode)
        {
            await ScanAsync((await NavigationService.ShowEnterBarcodeDialogAsync())?.Trim(), null);
        }
        else if (key == MessageKeys.EmailNote)
        {
            // The note is read and augmented again so the e-mail uses its current data; history is
            // stored only when the user does not cancel.
            Note = await LoadTruckService.AugmentDeliveryNote(await LoadTruckService.GetLocalLoadTruckDeliveryNoteByIdAsync(Note.Id));
            if (await ComposeEmailAsync() is { } email)
            {
                await LoadTruckService.AddDeliveryNoteEmailReportHistoryAsync(email);
            }
        }
        else if (key == MessageKeys.lblUpload)
        {
            await UploadAsync();
        }
        else if (key == MessageKeys.Edit)
        {
            await EditAsync();
        }
        else if (key == MessageKeys.Delete && await NavigationService.ShowConfirmationAsync(
            LocalizationManager.GetString(MessageKeys.msgConfirmDeleteDeliveryNoteMessage),
            LocalizationManager.GetString(MessageKeys.msgConfirmDeleteDeliveryNoteHeader),
            LocalizationManager.GetString(MessageKeys.Delete),
            LocalizationManager.GetString(MessageKeys.lblCancel)))
        {
            // Deletion happens only after the confirmation, and the page then closes.
            await LoadTruckService.DeleteLoadTruckDeliveryNoteAsync(Note.Id);
            await NavigationService.PopAsync();
        }
    }

    private async Task UploadAsync()
    {
        if (!await ConfirmUploadAsync())
        {
            return;
        }

        try
        {
            var response = await LoadTruckService.UploadLoadTruckNotesAsync([Note.Id], false);
            // Upload counts as done only when the note's id appears in the successful list. Any
            // other response keeps the page open with an error.
            if (response.Data?.Successful?.Contains(Note.Id) == true)
            {
                await NavigationService.ShowToastAsync(LocalizationManager.GetString(UploadedMessageKey));
                await NavigationService.PopAsync();
                return;
            }

            // The message is the note's first failure message, then the response's error, then a
            // generic key, and it is passed through localization.
            await NavigationService.ShowDialogAsync(
                LocalizationManager.GetString(response.Data?.Failed?.FirstOrDefault()?.ErrorMessage ?? response.ErrorMessage ?? MessageKeys.LoadTruckError),
                LocalizationManager.GetString(MessageKeys.Error));
        }
        catch (HttpRequestException)
        {
            // A network failure leaves the note on the device and the page open.
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.NoInternetConnection));
        }
    }

    /// <summary>
    /// Checks the barcode (for the casing chosen among several, when given) and puts the casing on
    /// the note, or keeps the barcode in the list with the reason it was refused.
    /// </summary>
    private async Task ScanAsync(string barcode, long? casingId)
    {
        if (string.IsNullOrEmpty(barcode) || Note == null)
        {
            return;
        }

        // Barcodes match without regard to case, so "abc" and "ABC" share one list entry.
        var item = BarcodeList.FirstOrDefault(x => string.Equals(x.Barcode, barcode, StringComparison.OrdinalIgnoreCase));
        // Scanning a casing that is already on the note again only shows a toast, unless a casing
        // was picked from duplicates.
        if (item is { IsScanned: true } && casingId == null)
        {
            await NavigationService.ShowToastAsync(LocalizationManager.GetString(MessageKeys.AlreadyScanned));
            return;
        }

        if (item == null)
        {
            item = new LoadTruckBarcodeListItemViewModel { Barcode = barcode };
            // A new barcode goes to the top and stays visible while it is checked; Sort keeps
            // processing items in the first group.
            BarcodeList.Insert(0, item);
        }

        // Clearing the refusal and marking the item as processing stops ShowItemErrorAsync from
        // acting on it during the check.
        item.IsValid = true;
        item.IsProcessing = true;
        try
        {
            // A barcode already on another note on the device is refused without calling the
            // lookup.
            if (await LoadTruckService.LocalLoadTruckBarcodeExistsInOther(barcode, Note.Id))
            {
                item.Refuse(LocalizationManager.GetString(MessageKeys.msgCasingAddedToAnotherDeliveryNoteTransferNote));
                return;
            }

            var result = await LoadTruckService.LookupBarcodeAsync(new DeliveryNoteCasingQuery
            {
                DeliveryNoteId = Note.Id,
                DeliveryNoteAccountId = Note.AccountId,
                DeliveryNoteOriginShopId = Note.OriginShopId,
                DeliveryNoteDestinationShopId = Note.DestinationShopId,
                DeliveryNoteType = Note.DeliveryNoteType,
                Barcode = barcode,
                RetreadShopId = Note.RetreadShopId,
                CasingId = casingId,
                CasingGroup = Note.CasingGroup,
                AccountId = Note.AccountId,
                AccountLocationId = Note.AccountLocationId,
            });
            if (result.IsSuccess)
            {
                item.Load(result.ScannedCasing);
            }
            else
            {
                item.Refuse(ErrorText(result), result.DuplicateCasings);
            }
        }
        catch (HttpRequestException)
        {
            item.Refuse(LocalizationManager.GetString(MessageKeys.NoInternetConnection));
        }
        finally
        {
            // Runs on every path, including the early return and network failure, so the item
            // always leaves processing and the list is re-sorted and recounted.
            item.IsProcessing = false;
            Sort();
        }
    }

    /// <summary>The reason a scan was refused, in the user's language.</summary>
    private string ErrorText(LoadTruckBarcodeLookupResult result) => result.ErrorCode switch
    {
        ErrorCodes.NotFound => LocalizationManager.GetString(MessageKeys.BarCodeNotFoundFullStop),
        ErrorCodes.DuplicateCasingsFoundForDeliveryNoteCasingBarcode => LocalizationManager.GetString(MessageKeys.MultipleTiresAreAssignedThisBarcodePleaseSelectCorrectTire),
        ErrorCodes.CasingWrongRetreadShop => $"{LocalizationManager.GetString(MessageKeys.WrongSite)}: {result.CasingWrongRetreadShopDetail?.RetreadShopName}",
        ErrorCodes.CasingIsActiveOnExistingInTransferNoteOrDeliveryNote => LocalizationManager.GetString(MessageKeys.msgCasingIsInTransferDN),
        ErrorCodes.CasingInvalidForDeliveryNote => LocalizationManager.GetString(MessageKeys.CasingNotPartOfFleet),
        ErrorCodes.CasingInvalidForInternalTransfer => LocalizationManager.GetString(MessageKeys.msgInvalidCasingStatusForInternal),
        ErrorCodes.CasingOwnerNotFound => $"{LocalizationManager.GetString(MessageKeys.msgCasingOwnerNotFound)} {result.CasingOwnerNotFoundDetail?.CasingOwnerName}",
        ErrorCodes.CasingInvalidForPlantToPlantTransfer or ErrorCodes.CasingInvalidForPendingNRTTransfer => LocalizationManager.GetString(MessageKeys.InvalidCasingStatus),
        _ => LocalizationManager.GetString(result.ErrorMessage ?? MessageKeys.LoadTruckError),
    };

    /// <summary>Refused barcodes first, then the casings in the chosen order.</summary>
    private void Sort()
    {
        var key = SelectedCasingSortOption.Key;
        // Example: with ItemCodeAscending, casings with item codes "B2" and "a1" order as "a1"
        // then "B2", because the comparison ignores case.
        Func<LoadTruckBarcodeListItemViewModel, string> by = key == MessageKeys.ItemCodeAscending || key == MessageKeys.ItemCodeDescending ? x => x.ItemCode : x => x.Barcode;
        // Processing items are grouped with the refused ones; Where keeps their current relative
        // order, so the newest stays on top.
        var refused = BarcodeList.Where(x => !x.IsValid || x.IsProcessing).ToList();
        var casings = BarcodeList.Except(refused);
        // Equal keys are broken by barcode in the same direction, for example two casings that
        // share an item code.
        casings = key == MessageKeys.BarcodeDescending || key == MessageKeys.ItemCodeDescending
            ? casings.OrderByDescending(by, StringComparer.OrdinalIgnoreCase).ThenByDescending(x => x.Barcode)
            : casings.OrderBy(by, StringComparer.OrdinalIgnoreCase).ThenBy(x => x.Barcode);
        BarcodeList.ReplaceRange(refused.Concat(casings).ToList());
        Recount();
    }

    private void Recount()
    {
        // A processing item has IsValid set to true, so it is not counted as an error until its
        // check fails.
        ScannedCasingCount = BarcodeList.Count(x => x.IsScanned);
        ScanningErrorCount = BarcodeList.Count(x => !x.IsValid);
    }

    private CasingSortOption SortOption(string key) => new() { Key = key, Label = LocalizationManager.GetString(key) };
}
