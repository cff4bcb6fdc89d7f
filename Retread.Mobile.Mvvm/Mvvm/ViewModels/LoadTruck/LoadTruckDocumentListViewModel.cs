/*
 * Keeps the list of load-truck notes stored on the device, filtered by the selected site, and is
 * the hub from which notes are downloaded, added, opened, e-mailed, uploaded and deleted. Every
 * action that changes the stored notes ends in LoadAsync, which rebuilds DocumentList from local
 * storage, so the list reflects the device rather than the server. Each list item carries the
 * options command for its own type. SummaryOf maps an item back to its DeliveryNoteSummary for
 * editing, opening and uploading, and OpenSummaryAsync picks the summary page by note type.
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
using Retread.Mobile.Mvvm.ViewModels.Documents;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Mvvm.ViewModels.LoadTruck;

/// <summary>
/// The load-truck notes on the device (of the chosen site, or all): delivery notes, transfers and
/// product returns. Notes waiting at the user's sites are downloaded, a new one is added by type,
/// a scanned barcode of a casing on a server note brings that note and opens it, and the notes
/// are uploaded one by one or all at once (optionally marking all their casings delivered).
/// </summary>
public partial class LoadTruckDocumentListViewModel : BaseViewModel
{
    private readonly ILoadTruckDeliveryNoteService _loadTruckService;
    private readonly IUserSessionService _userSessionService;
    private readonly IUserSettingsService _userSettingsService;
    private readonly IMasterDataService _masterDataService;
    /// <summary>
    /// Set on the first appearance so the default site is read only once; later visits keep
    /// whatever site the user chose or cleared.
    /// </summary>
    private bool _siteRead;

    /// <summary>
    /// Changing the site also raises changes for the site name and the has-site flag. It does not
    /// reload the list, so callers run LoadAsync after setting it.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SelectedSiteName), nameof(HasSelectedSite))]
    private RetreadShop _selectedSite;

    public LoadTruckDocumentListViewModel(INavigationService navigationService, ILocalizationManager localizationManager,
        ILoadTruckDeliveryNoteService loadTruckService, IUserSessionService userSessionService, IUserSettingsService userSettingsService,
        IMasterDataService masterDataService)
        : base(navigationService, localizationManager)
    {
        _loadTruckService = loadTruckService;
        _userSessionService = userSessionService;
        _userSettingsService = userSettingsService;
        _masterDataService = masterDataService;
        PageTitle = localizationManager.GetString(MessageKeys.LoadTruck);
        SiteLabel = localizationManager.GetString(MessageKeys.Site);
        AddDocumentToStart = localizationManager.GetString(MessageKeys.AddDocumentToStart);
        AddNewLabel = localizationManager.GetString(MessageKeys.AddNew);
    }

    public string SiteLabel { get; }
    public string AddDocumentToStart { get; }
    public string AddNewLabel { get; }
    public string SelectedSiteName => SelectedSite?.UniqueName;
    public bool HasSelectedSite => SelectedSite != null;

    public ObservableRangeCollection<BaseDocumentListItemViewModel> DocumentList { get; } = [];

    /// <summary>Shows the notes of the device; the first time on the user's default site, when one is set.</summary>
    public override async Task OnNavigatedTo()
    {
        if (!_siteRead)
        {
            _siteRead = true;
            var siteId = await _userSettingsService.GetDefaultSiteSettingAsync(_userSessionService.CurrentUserContext.User.Id);
            // The stored setting is matched against the shop Ids as text. With no setting or no
            // match the site stays null and notes of all sites are shown.
            SelectedSite = (await _masterDataService.GetRetreadShopsAsync()).FirstOrDefault(x => x.Id.ToString() == siteId);
        }

        await LoadAsync();
        await base.OnNavigatedTo();
    }

    private async Task LoadAsync()
    {
        var notes = await _loadTruckService.GetLocalLoadTruckDeliveryNotes();
        // Without a site every local note is kept. Delivery notes and product returns get their
        // own item kinds; every other type, including internal, plant-to-plant and pending NRT
        // transfers, becomes a transfer item. The whole list is swapped in one ReplaceRange.
        DocumentList.ReplaceRange(notes.Where(x => SelectedSite == null || x.RetreadShopId == SelectedSite.Id).Select(x => x.DeliveryNoteType switch
        {
            DeliveryNoteType.DeliveryNote => (BaseDocumentListItemViewModel)LoadTruckDocumentItems.DeliveryNote(x, LocalizationManager, ShowDeliveryNoteOptionsCommand),
            DeliveryNoteType.ProductReturn => LoadTruckDocumentItems.ProductReturn(x, LocalizationManager, ShowProductReturnOptionsCommand),
            _ => LoadTruckDocumentItems.Transfer(x, LocalizationManager, ShowTransferOptionsCommand),
        }).ToList());
    }

    [RelayCommand]
    private async Task ShowOptionsAsync()
    {
        // Any key other than these three does nothing.
        var key = await NavigationService.ShowActionSheetAsync(PageTitle, MessageKeys.Refresh, MessageKeys.UploadAll, MessageKeys.EnterBarcode);
        if (key == MessageKeys.Refresh)
        {
            await RefreshAsync();
        }
        else if (key == MessageKeys.UploadAll)
        {
            await UploadAllAsync();
        }
        else if (key == MessageKeys.EnterBarcode)
        {
            // A typed barcode takes the same path as a scanned one, and a blank entry is ignored
            // there.
            await BarcodeScannedAsync(await NavigationService.ShowEnterBarcodeDialogAsync());
        }
    }

    /// <summary>Downloads the notes waiting at the user's sites.</summary>
    private async Task RefreshAsync()
    {
        NavigationService.ShowLoadingIndicator(LocalizationManager.GetString(MessageKeys.msgRefreshingLoadTruck));
        try
        {
            // Only network failures are caught. The indicator is closed before the offline dialog,
            // and the list is left as it was.
            await _loadTruckService.GetLoadTruckDeliveryNotesAsync();
        }
        catch (HttpRequestException)
        {
            NavigationService.CloseLoadingIndicator();
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.NoInternetConnection));
            return;
        }

        // After a successful download the list is rebuilt so newly received notes appear.
        NavigationService.CloseLoadingIndicator();
        await LoadAsync();
    }

    /// <summary>Uploads every listed note, as loaded or with all casings marked delivered.</summary>
    private async Task UploadAllAsync()
    {
        // With nothing listed, no sheet is shown.
        if (DocumentList.Count == 0)
        {
            return;
        }

        var key = await NavigationService.ShowActionSheetAsync(LocalizationManager.GetString(MessageKeys.UploadAll), MessageKeys.lblUpload, MessageKeys.MarkAllAsDelivered);
        var markAllAsDelivered = key == MessageKeys.MarkAllAsDelivered;
        // Mark all as delivered uploads only after a further Yes/No confirmation. Otherwise only
        // the explicit Upload key proceeds, so any other result uploads nothing.
        if (markAllAsDelivered
            ? await NavigationService.ShowConfirmationAsync(
                LocalizationManager.GetString(MessageKeys.ThisWillMarkAllLoadedCasingsAsDeliveredThereIsNoReversalOfThisAction),
                LocalizationManager.GetString(MessageKeys.MarkAllAsDelivered),
                LocalizationManager.GetString(MessageKeys.Yes),
                LocalizationManager.GetString(MessageKeys.No))
            : key == MessageKeys.lblUpload)
        {
            // Only the listed notes are sent, so with a site selected, other sites' notes stay on
            // the device.
            await UploadAsync(DocumentList.Select(x => x.Id).ToList(), markAllAsDelivered);
        }
    }

    private async Task UploadAsync(List<long> ids, bool markAllAsDelivered)
    {
        try
        {
            var response = await _loadTruckService.UploadLoadTruckNotesAsync(ids, markAllAsDelivered);
            // A response can report success yet list failed notes, and either case counts as an
            // error. The message is the first failed note's error, else the response error, else a
            // generic load-truck error, each used as a localization key.
            var failed = response.Data?.Failed ?? [];
            if (!response.IsSuccess || failed.Count > 0)
            {
                await NavigationService.ShowDialogAsync(
                    LocalizationManager.GetString(failed.FirstOrDefault()?.ErrorMessage ?? response.ErrorMessage ?? MessageKeys.LoadTruckError),
                    LocalizationManager.GetString(MessageKeys.Error));
            }
            else
            {
                await NavigationService.ShowToastAsync(LocalizationManager.GetString(MessageKeys.Uploaded));
            }
        }
        catch (HttpRequestException)
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.NoInternetConnection));
        }

        // The list is reloaded after every outcome, offline included, since the stored notes may
        // have changed.
        await LoadAsync();
    }

    /// <summary>Opens the note that holds the scanned casing, bringing it from the server when needed.</summary>
    [RelayCommand]
    private async Task BarcodeScannedAsync(string barcode)
    {
        if (string.IsNullOrWhiteSpace(barcode))
        {
            return;
        }

        try
        {
            // The site sent is the selected one, else the session's site, else 0. The barcode is
            // trimmed first.
            var result = await _loadTruckService.LookupBarcodeAsync(new DeliveryNoteCasingQuery
            {
                Barcode = barcode.Trim(),
                RetreadShopId = SelectedSite?.Id ?? _userSessionService.CurrentUserContext.SiteId ?? 0,
            });
            if (!result.IsSuccess)
            {
                // Any unsuccessful lookup shows the not-found message together with the barcode as
                // entered.
                await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.BarCodeNotFoundFullStop), barcode);
                return;
            }

            // The note from the lookup is opened by its type, the same way as a tapped item.
            await OpenSummaryAsync(result.DeliveryNote);
        }
        catch (HttpRequestException)
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.NoInternetConnection));
        }
    }

    [RelayCommand]
    private async Task SelectSiteAsync()
    {
        // The site picker is pushed with a null parameter. Only a returned shop changes the site
        // and reloads; otherwise both stay as they were.
        if (await NavigationService.PushModalAsync<SiteSelectionViewModel, byte?, RetreadShop>(null) is { } site)
        {
            SelectedSite = site;
            await LoadAsync();
        }
    }

    [RelayCommand]
    private Task ClearSiteAsync()
    {
        SelectedSite = null;
        return LoadAsync();
    }

    [RelayCommand]
    private Task GoToSummaryAsync(BaseDocumentListItemViewModel item) => OpenSummaryAsync(SummaryOf(item));

    /// <summary>Adds a delivery note, a transfer, a pending NRT transfer or (when allowed) a product return.</summary>
    [RelayCommand]
    private async Task GoToLoadTruckDocumentAddAsync()
    {
        // The product return key is appended last, after the three types always offered.
        var keys = new List<string> { MessageKeys.DeliveryNote, MessageKeys.lblTransfer, MessageKeys.PendingNRTTransfer };
        if (_userSessionService.UserHasAccess(MobilePermission.LoadTruck.ProductReturn.Feature, MobilePermission.LoadTruck.ProductReturn.Operations.ProductReturnMOB))
        {
            keys.Add(MessageKeys.ProductReturn);
        }

        var key = await NavigationService.ShowActionSheetAsync(LocalizationManager.GetString(MessageKeys.SelectDocumentType), [.. keys]);
        if (key == MessageKeys.DeliveryNote)
        {
            // The selected site, possibly null, is handed to the new delivery note.
            await NavigationService.PushAsync<AddEditDeliveryNoteViewModel, RetreadShop>(SelectedSite);
        }
        else if (key == MessageKeys.lblTransfer || key == MessageKeys.PendingNRTTransfer)
        {
            // A plain transfer opens with a null type and a pending NRT transfer with
            // PendingNRTTransfer, so one editor serves both.
            await NavigationService.PushAsync<AddEditTransferViewModel, DeliveryNoteType?>(key == MessageKeys.PendingNRTTransfer ? DeliveryNoteType.PendingNRTTransfer : null);
        }
        else if (key == MessageKeys.ProductReturn)
        {
            await NavigationService.PushAsync<AddEditProductReturnViewModel>();
        }
    }

    /// <summary>
    /// There are three typed commands so each item kind binds one matching its parameter type; all
    /// share ShowItemOptionsAsync.
    /// </summary>
    [RelayCommand]
    private Task ShowDeliveryNoteOptionsAsync(DeliveryNoteListItemViewModel item) => ShowItemOptionsAsync(item);

    [RelayCommand]
    private Task ShowTransferOptionsAsync(TransferListItemViewModel item) => ShowItemOptionsAsync(item);

    [RelayCommand]
    private Task ShowProductReturnOptionsAsync(ProductReturnListItemViewModel item) => ShowItemOptionsAsync(item);

    private async Task ShowItemOptionsAsync(BaseDocumentListItemViewModel item)
    {
        var note = SummaryOf(item);
        var key = await NavigationService.ShowActionSheetAsync(item.Title, [MessageKeys.Delete], MessageKeys.Edit, MessageKeys.EmailNote, MessageKeys.lblUpload, MessageKeys.Delete);
        if (key == MessageKeys.Edit)
        {
            // Delivery notes and product returns open their own editors, and every transfer type
            // opens the transfer editor.
            await (note.DeliveryNoteType switch
            {
                DeliveryNoteType.DeliveryNote => NavigationService.PushAsync<AddEditDeliveryNoteViewModel, DeliveryNoteSummary>(note),
                DeliveryNoteType.ProductReturn => NavigationService.PushAsync<AddEditProductReturnViewModel, DeliveryNoteSummary>(note),
                _ => NavigationService.PushAsync<AddEditTransferViewModel, DeliveryNoteSummary>(note),
            });
        }
        else if (key == MessageKeys.EmailNote)
        {
            // Delivery notes use their own e-mail page, while transfers and product returns share
            // the transfer e-mail page. Only a non-null report is stored locally.
            var email = item is DeliveryNoteListItemViewModel deliveryNote
                ? await NavigationService.PushModalAsync<LoadTruckDeliveryNoteEmailViewModel, DeliveryNoteListItemViewModel, DeliveryNoteEmailReportHistory>(deliveryNote)
                : await NavigationService.PushModalAsync<LoadTruckTransferEmailViewModel, BaseDocumentListItemViewModel, DeliveryNoteEmailReportHistory>(item);
            if (email != null)
            {
                await _loadTruckService.AddDeliveryNoteEmailReportHistoryAsync(email);
            }
        }
        else if (key == MessageKeys.lblUpload && await NavigationService.ShowUploadNoteConfirmationAsync(LocalizationManager))
        {
            // Uploading a single note never marks its casings delivered.
            await UploadAsync([note.Id], false);
        }
        else if (key == MessageKeys.Delete && await NavigationService.ShowConfirmationAsync(
            LocalizationManager.GetString(MessageKeys.msgConfirmDeleteDeliveryNoteMessage),
            LocalizationManager.GetString(MessageKeys.msgConfirmDeleteDeliveryNoteHeader),
            LocalizationManager.GetString(MessageKeys.Delete),
            LocalizationManager.GetString(MessageKeys.lblCancel)))
        {
            // The note is deleted locally only after confirmation, and then the list is rebuilt.
            await _loadTruckService.DeleteLoadTruckDeliveryNoteAsync(note.Id);
            await LoadAsync();
        }
    }

    /// <summary>
    /// Any type not named here, product returns included, opens the product return summary.
    /// </summary>
    private Task OpenSummaryAsync(DeliveryNoteSummary note) => note.DeliveryNoteType switch
    {
        DeliveryNoteType.DeliveryNote => NavigationService.PushAsync<LoadTruckDeliveryNoteSummaryViewModel, DeliveryNoteSummary>(note),
        DeliveryNoteType.InternalTransfer => NavigationService.PushAsync<LoadTruckInternalTransferSummaryViewModel, DeliveryNoteSummary>(note),
        DeliveryNoteType.PlantToPlantTransfer => NavigationService.PushAsync<LoadTruckPlantToPlantTransferSummaryViewModel, DeliveryNoteSummary>(note),
        DeliveryNoteType.PendingNRTTransfer => NavigationService.PushAsync<LoadTruckPendingNRTTransferSummaryViewModel, DeliveryNoteSummary>(note),
        _ => NavigationService.PushAsync<LoadTruckProductReturnSummaryViewModel, DeliveryNoteSummary>(note),
    };

    /// <summary>
    /// Returns null for any other item type.
    /// </summary>
    private static DeliveryNoteSummary SummaryOf(BaseDocumentListItemViewModel item) => item switch
    {
        DeliveryNoteListItemViewModel x => x.DeliveryNoteSummary,
        TransferListItemViewModel x => x.DeliveryNoteSummary,
        ProductReturnListItemViewModel x => x.DeliveryNoteSummary,
        _ => null,
    };
}
