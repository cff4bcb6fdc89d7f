/*
 * Lists the delivery notes stored on the device as pending, optionally narrowed to one retread
 * shop. The user can refresh them from the server, pick or clear the shop, and act on a single
 * note. Every path ends in LoadAsync, which rereads the local notes and rebuilds
 * PendingDeliveryList, so the server download only reaches the screen through local storage. The
 * shop filter lives in SelectedSite. It is seeded once from the user's default-site setting on the
 * first arrival, and afterwards only the user changes it.
 */
using System.Net.Http;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Documents;
using Retread.Mobile.Mvvm.ViewModels.LoadTruck;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Mvvm.ViewModels.Delivery;

/// <summary>
/// The pending deliveries on the user's truck (of the chosen site, or all). The action button
/// downloads them; a note opens its summary, and its options e-mail or upload it.
/// </summary>
public partial class DeliveryListViewModel : BaseViewModel
{
    private readonly IDeliveryNoteService _deliveryNoteService;
    private readonly IUserSessionService _userSessionService;
    private readonly IUserSettingsService _userSettingsService;
    private readonly IMasterDataService _masterDataService;
    private readonly IConnectivityService _connectivityService;
    /// <summary>
    /// Set on the first OnNavigatedTo so the default site is applied once; later returns keep
    /// whatever site the user picked or cleared.
    /// </summary>
    private bool _siteRead;

    /// <summary>
    /// Changing the site also raises change notices for the three derived properties below, so
    /// bindings to the name, the flag and the shop type refresh together.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SelectedSiteName), nameof(HasSelectedSite), nameof(SelectedShopType))]
    private RetreadShop _selectedSite;

    [ObservableProperty]
    private bool _hasPendingDeliveries;

    public DeliveryListViewModel(INavigationService navigationService, ILocalizationManager localizationManager,
        IDeliveryNoteService deliveryNoteService, IUserSessionService userSessionService, IUserSettingsService userSettingsService,
        IMasterDataService masterDataService, IConnectivityService connectivityService)
        : base(navigationService, localizationManager)
    {
        _deliveryNoteService = deliveryNoteService;
        _userSessionService = userSessionService;
        _userSettingsService = userSettingsService;
        _masterDataService = masterDataService;
        _connectivityService = connectivityService;
        PageTitle = localizationManager.GetString(MessageKeys.PendingDeliveries);
        SiteLabel = localizationManager.GetString(MessageKeys.Site);
        EmptyListLabel = localizationManager.GetString(MessageKeys.NoCurrentPendingDeliveries);
    }

    public string SiteLabel { get; }
    public string EmptyListLabel { get; }
    public string SelectedSiteName => SelectedSite?.UniqueName;
    public bool HasSelectedSite => SelectedSite != null;
    /// <summary>
    /// Zero when no site is selected.
    /// </summary>
    public byte SelectedShopType => SelectedSite?.ShopTypeId ?? 0;

    public ObservableRangeCollection<DeliveryNoteListItemViewModel> PendingDeliveryList { get; } = [];

    /// <summary>Shows the deliveries on the device; the first time on the user's default site, when one is set.</summary>
    public override async Task OnNavigatedTo()
    {
        if (!_siteRead)
        {
            _siteRead = true;
            // The setting holds the site id as a string, so the match below compares against
            // Id.ToString(); when no shop matches, FirstOrDefault leaves SelectedSite null and
            // every site's notes are shown.
            var siteId = await _userSettingsService.GetDefaultSiteSettingAsync(_userSessionService.CurrentUserContext.User.Id);
            SelectedSite = (await _masterDataService.GetRetreadShopsAsync()).FirstOrDefault(x => x.Id.ToString() == siteId);
        }

        await LoadAsync();
        await base.OnNavigatedTo();
    }

    private async Task LoadAsync()
    {
        var notes = await _deliveryNoteService.GetLocalPendingDeliveryNotes();
        // With no site every local note passes; otherwise only notes whose RetreadShopId equals
        // the site's Id pass. Each row is handed ShowDeliveryNoteOptionsCommand, so its options
        // button calls back into this view model.
        PendingDeliveryList.ReplaceRange(notes.Where(x => SelectedSite == null || x.RetreadShopId == SelectedSite.Id)
            .Select(x => LoadTruckDocumentItems.DeliveryNote(x, LocalizationManager, ShowDeliveryNoteOptionsCommand)).ToList());
        // Drives the empty-list state; e.g. three local notes, none of them for the chosen site,
        // leave the list empty and this false.
        HasPendingDeliveries = PendingDeliveryList.Count > 0;
    }

    /// <summary>Downloads the deliveries on the user's truck, when online.</summary>
    [RelayCommand]
    private async Task LoadPendingDeliveriesAsync()
    {
        // Offline, the download is skipped and only the local notes are shown again.
        if (await _connectivityService.IsInternetAvailableAsync())
        {
            NavigationService.ShowLoadingIndicator(LocalizationManager.GetString(MessageKeys.RefreshingDeliveryData));
            try
            {
                await _deliveryNoteService.GetPendingDeliveryNotesAsync();
            }
            catch (HttpRequestException)
            {
                // A failed request closes the indicator, tells the user there is no connection and
                // returns without reloading, so the list stays as it was.
                NavigationService.CloseLoadingIndicator();
                await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.NoInternetConnection));
                return;
            }

            NavigationService.CloseLoadingIndicator();
        }

        await LoadAsync();
    }

    [RelayCommand]
    private async Task SelectSiteAsync()
    {
        // The modal gets no parameter and yields the picked shop, or null when dismissed; in that
        // case the site and the list are left unchanged.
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
    private Task GoToDocumentSummaryAsync(DeliveryNoteListItemViewModel item)
        => NavigationService.PushAsync<DeliveryDocumentSummaryViewModel, DeliveryNoteListItemViewModel>(item);

    [RelayCommand]
    private async Task ShowDeliveryNoteOptionsAsync(DeliveryNoteListItemViewModel item)
    {
        // The sheet is titled with the note number and returns the key of the option tapped, which
        // is compared with the same keys below.
        var key = await NavigationService.ShowActionSheetAsync(item.DeliveryNoteNumber, MessageKeys.EmailNote, MessageKeys.lblUpload);
        if (key == MessageKeys.EmailNote)
        {
            // The e-mail modal returns the e-mail history record to store, or null when the user
            // backs out, in which case nothing is saved.
            if (await NavigationService.PushModalAsync<DeliveryEmailViewModel, DeliveryNoteListItemViewModel, DeliveryNoteEmailReportHistory>(item) is { } email)
            {
                await _deliveryNoteService.AddDeliveryNoteEmailReportHistoryAsync(email);
            }
        }
        else if (key == MessageKeys.lblUpload && await DeliveryUpload.UploadAsync(NavigationService, LocalizationManager, _deliveryNoteService, item.Id))
        {
            // Runs only when UploadAsync reports success, so after an upload the list is rebuilt
            // from local storage.
            await LoadAsync();
        }
    }
}
