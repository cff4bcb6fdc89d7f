/*
 * Drives the review screen for a pending NRT header. OnNavigatingTo receives the site, header,
 * optional casing details and cached master-data provider. After a connectivity check,
 * OnNavigatedTo loads dispositions and rebuilds the list of scanned casings. A barcode, from the
 * scanner or typed in through the options menu, either reopens that casing's existing detail or is
 * looked up and checked against the header's site, account, location and status before the casing
 * details modal opens. Each return from that modal copies back a non-zero header id and calls
 * RefreshHeaderInfo, so the list is rebuilt from the header the service returns.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.PendingNRT;

public partial class PendingNRTSummaryViewModel : BaseViewModel
{
    private readonly IPendingNRTService _pendingNRTService;
    private readonly IMasterDataService _masterDataService;
    private readonly IConnectivityService _connectivityService;
    /// <summary>
    /// Filled in OnNavigatedTo before the first refresh. RefreshHeaderInfo uses it to turn each
    /// detail's DispositionId into a name, and an unmatched id shows as an empty string.
    /// </summary>
    private List<Disposition> DispositionList { get; set; } = [];
    private List<TireSize> TireSizes { get; set; } = [];
    /// <summary>
    /// Null until OnNavigatingTo sets it. Every later use dereferences it with the null-forgiving
    /// operator, so OnNavigatingTo must run before the other members.
    /// </summary>
    private ICachedMasterDataProvider? _cachedMasterDataProvider;

    [ObservableProperty]
    private PendingNRTHeader _header;

    [ObservableProperty]
    private RetreadShop _site;

    /// <summary>
    /// Set to false while the manual-entry dialog is open. It is set back to true afterwards and
    /// again in OnNavigatedTo.
    /// </summary>
    [ObservableProperty]
    private bool _shouldHandleBarcodeScans = true;

    [ObservableProperty]
    private string _startDateLabel;

    [ObservableProperty]
    private string _accountNameLabel;

    [ObservableProperty]
    private string _locationNameLabel;

    [ObservableProperty]
    private string _dispositionLabel;

    [ObservableProperty]
    private string _accountTypeLabel;

    [ObservableProperty]
    private string _scanToStartLabel;

    /// <summary>
    /// RefreshHeaderInfo replaces this whole collection and lists the most recently added scanned
    /// details first.
    /// </summary>
    [ObservableProperty]
    private ObservableCollection<PendingNRTSummaryListItemViewModel> _casingListItems = [];
    
    public PendingNRTSummaryViewModel(
        INavigationService navigationService, 
        ILocalizationManager localizationManager,
        IMasterDataService masterDataService,
        IPendingNRTService pendingNRTService,
        IConnectivityService connectivityService)
        : base(navigationService, localizationManager)
    {
        _pendingNRTService = pendingNRTService;
        _masterDataService = masterDataService;
        _connectivityService = connectivityService;
    }

    /// <summary>
    /// Used once only. OnNavigatedTo opens these details and then clears the property, so a later
    /// OnNavigatedTo does not reopen the same casing.
    /// </summary>
    private PendingNRTCasingDetails? CasingDetailsOnInitialize { get; set; }

    public override Task<bool> OnNavigatingTo(object parameter)
    {
        // IsBusy is cleared in OnNavigatedTo on both the offline path and the normal path.
        IsBusy = true;
        var navigationParameter = parameter as PendingNRTNavigationParameter;
        PageTitle = LocalizationManager.GetString(MessageKeys.ReviewSummary);
        DispositionLabel = LocalizationManager.GetString(MessageKeys.Disposition);
        ScanToStartLabel = LocalizationManager.GetString(MessageKeys.ScanToStart);
        // The parameter is cast with "as" and then dereferenced, so a null or wrongly typed
        // parameter throws here.
        Site = navigationParameter!.Site;
        Header = navigationParameter.Header;
        CasingDetailsOnInitialize = navigationParameter.CasingDetails;
        _cachedMasterDataProvider = navigationParameter.CachedMasterData;
        return base.OnNavigatingTo(parameter);
    }

    public override async Task OnNavigatedTo()
    {
        // With no connection the page goes back to the root without loading anything.
        var isInternetAvailable = await _connectivityService.IsInternetAvailableAsync(true);
        if (!isInternetAvailable)
        {
            IsBusy = false;
            await NavigationService.RootAsync();
            return;
        }
        // This must come before RefreshHeaderInfo, because the list items take their disposition
        // names from this list.
        DispositionList = await _masterDataService.GetDispositionsAsync();
        await RefreshHeaderInfo();
        // This runs after the first refresh. NavigateToCasingDetails refreshes again when the
        // modal closes.
        if (CasingDetailsOnInitialize is not null)
        {
            var detail = new PendingNRTDetail { Casing = CasingDetailsOnInitialize.Casing };
            await NavigateToCasingDetails(detail);
            CasingDetailsOnInitialize = null;
        }
        ShouldHandleBarcodeScans = true;
        IsBusy = false;
        await base.OnNavigatedTo();
    }

    protected override async Task GoBackAsync()
    {
        // Leaving asks for no confirmation only when the list is empty. In either case it returns
        // to the root rather than the previous page.
        var shouldGoBack = CasingListItems.Count == 0;
        if (!shouldGoBack)
        {
            shouldGoBack = await NavigationService.ShowConfirmationAsync($"{LocalizationManager.GetString(MessageKeys.ProgressHasBeenSaved)}\n{LocalizationManager.GetString(MessageKeys.ExitPendingNRTReview)}", LocalizationManager.GetString(MessageKeys.PendingNRTReviewIncomplete), LocalizationManager.GetString(MessageKeys.Confirm), LocalizationManager.GetString(MessageKeys.Cancel));
        }

        if (shouldGoBack)
        {
            await NavigationService.RootAsync();
        }
    }

    public async Task RefreshHeaderInfo()
    {
        // The list is cleared first, so a null Header leaves an empty list.
        CasingListItems.Clear();
        if (Header is null)
        {
            return;
        }
        // The header is fetched again by id. If the service returns null, the in-memory header is
        // kept.
        Header = await _pendingNRTService.GetPendingNRTHeaderByIdAsync(Header.Id) ?? Header;
        StartDateLabel = LocalizationManager.GetString(MessageKeys.Started) + ": " + Header.StartedDate.ToString("d");
        AccountNameLabel = await _cachedMasterDataProvider!.GetAccountNameByIdAsync(Header.AccountId) ?? "- - -";
        AccountTypeLabel = await _cachedMasterDataProvider!.GetAccountTypeByIdAsync(Header.AccountId);
        // There are three cases: a specific location name, the "all locations" text when an
        // account is set with no location, or "- - -" when AccountId is 0.
        if (Header.AccountLocationId.HasValue)
        {
            LocationNameLabel = await _cachedMasterDataProvider!.GetAccountLocationNameByIdAsync(Header.AccountLocationId, true);
        }
        else if (Header.AccountId != 0)
        {
            LocationNameLabel = LocalizationManager.GetString(MessageKeys.AllLocations);
        }
        else
        {
            LocationNameLabel = "- - -";
        }

        var items = new List<PendingNRTSummaryListItemViewModel>();
        // Details are walked from last to first so the newest appear at the top. lineNumber starts
        // at the number of scanned details and drops only on scanned rows. For example, 5 details
        // with 3 scanned give rows 003, 002, 001, and the unscanned details are skipped.
        var lineNumber = Header.Details.Count(x => x.IsScanned);
        for (var i = Header.Details.Count - 1; i >= 0; i--)
        {
            if (Header.Details[i].IsScanned)
            {
                var casing = Header.Details[i].Casing;
                var listItem = new PendingNRTSummaryListItemViewModel
                {
                    CasingId = casing.Id,
                    Barcode = casing.Barcode,
                    IsScanned = true,
                    TireSize = await _cachedMasterDataProvider!.GetTireSizeByIdAsync(casing.TireSizeId)
                };
                if (casing.TireBrandId is not null)
                {
                    listItem.Brand = await _cachedMasterDataProvider!.GetTireBrandByIdAsync(casing.TireBrandId);
                }
                if (casing.TirePatternId is not null)
                {
                    listItem.Series = await _cachedMasterDataProvider!.GetTirePatternByIdAsync(casing.TirePatternId);
                }
                listItem.Disposition = DispositionList.Find(x => x.Id == Header.Details[i].DispositionId)?.Name ?? "";
                // D3 pads to three digits, so 7 becomes "007". Values of 1000 or more keep all
                // their digits.
                listItem.SequenceNumber = $"{lineNumber:D3}";
                items.Add(listItem);
                lineNumber--;
            }
        }

        // Assigning a new collection raises one property change for the whole list instead of one
        // collection change per added item.
        CasingListItems = new ObservableCollection<PendingNRTSummaryListItemViewModel>(items);
    }

    [RelayCommand]
    public async Task ShowListOptionsMenu()
    {
        var actionTaken = "";
        // Complete review is offered only when at least one detail is scanned. Manual entry is
        // always offered.
        if (Header.Details.Exists(x => x.IsScanned))
        {
            actionTaken = await NavigationService.ShowActionSheetAsync(LocalizationManager.GetString(MessageKeys.ChooseAnAction),
                MessageKeys.CompleteReview, MessageKeys.ManuallyEnterBarcode);
        }
        else
        {
            actionTaken = await NavigationService.ShowActionSheetAsync(LocalizationManager.GetString(MessageKeys.ChooseAnAction), MessageKeys.ManuallyEnterBarcode);
        }

        // The sheet's result is compared against the MessageKeys values passed in as options.
        if (string.Equals(actionTaken, MessageKeys.ManuallyEnterBarcode, StringComparison.Ordinal))
        {   
            // Scanner input is paused while the dialog is open. It is resumed even when the
            // entered barcode is empty.
            ShouldHandleBarcodeScans = false;
            var barcode = await NavigationService.ShowEnterBarcodeDialogAsync();
            if (!string.IsNullOrEmpty(barcode))
            {
                await ScanBarcode(barcode);
            }
            ShouldHandleBarcodeScans = true;
        }
        else if (string.Equals(actionTaken, MessageKeys.CompleteReview, StringComparison.Ordinal))
        {
            // The complete-review page gets the same header, site and cache provider as this page.
            await NavigationService.PushAsync<PendingNRTCompleteReviewViewModel, PendingNRTNavigationParameter>(new PendingNRTNavigationParameter
            {
                Header = Header,
                Site = Site,
                CachedMasterData = _cachedMasterDataProvider
            }, true);
        }
    }

    [RelayCommand]
    private async Task ShowCasingOptions(PendingNRTSummaryListItemViewModel vm)
    {
        var actionTaken = await NavigationService.ShowActionSheetAsync($"{LocalizationManager.GetString(MessageKeys.OptionsMenuTitle)} {vm.Barcode}", [MessageKeys.Remove], MessageKeys.Remove);
        // A dismissed sheet returns something other than Remove, so nothing is deleted.
        var shouldRemove = string.Equals(actionTaken, MessageKeys.Remove);
        if (shouldRemove)
        {
            shouldRemove = await NavigationService.ShowConfirmationAsync($"{LocalizationManager.GetString(MessageKeys.Delete)} {vm.Barcode}?", LocalizationManager.GetString(MessageKeys.DeletePendingReview), LocalizationManager.GetString(MessageKeys.Yes), LocalizationManager.GetString(MessageKeys.No));
        }

        if (shouldRemove)
        {
            // First throws if no detail in the header has this casing id.
            var detail = Header.Details.First(x => x.Casing.Id == vm.CasingId);
            // The detail is deleted through the service first. The header and list are then
            // trimmed in place, without a full refresh.
            await _pendingNRTService.DeletePendingNRTDetailAsync(detail.Id);
            Header.Details.Remove(detail);
            CasingListItems.Remove(vm);
        }
    }
    
    [RelayCommand]
    public async Task GoToEditCasing(PendingNRTSummaryListItemViewModel listItem)
    {
        var detail = Header.Details.First(x => x.Casing.Id == listItem.CasingId);
        await NavigateToCasingDetails(detail);
    }

    private async Task NavigateToCasingDetails(PendingNRTDetail detail)
    {
        // The modal returns a header id as a long.
        var headerId = await NavigationService.PushModalAsync<PendingNRTCasingDetailsViewModel, PendingNRTDetailNavigationParameter, long>(new PendingNRTDetailNavigationParameter
        {
            Header = Header,
            Detail = detail,
            CachedMasterData = _cachedMasterDataProvider
        });

        // A non-zero result replaces Header.Id, so the refresh that follows fetches by that id.
        // Zero leaves the id unchanged.
        if (headerId != 0)
        {
            Header!.Id = headerId;
        }
        await RefreshHeaderInfo();
    }

    [RelayCommand]
    public async Task ScanBarcode(string barcode)
    {
        // When offline, the scan is dropped with no message shown here.
        var isInternetAvailable = await _connectivityService.IsInternetAvailableAsync(true);
        if (isInternetAvailable)
        {
            // Any detail with this barcode, whether scanned or not, is reopened rather than looked
            // up again.
            if (Header.Details.Exists(p => string.Equals(p.Casing.Barcode, barcode, StringComparison.Ordinal)))
            {
                await HandleExistingBarcodeScan(barcode);
            }
            else
            {
                await HandleNewBarcodeScan(barcode);
            }
        }
    }

    private async Task HandleExistingBarcodeScan(string barcode)
    {
        // The Exists check in ScanBarcode guarantees a match here.
        var scannedDetail = Header.Details.Find(p => p.Casing.Barcode == barcode);
        await NavigateToCasingDetails(scannedDetail!);
    }

    private async Task HandleNewBarcodeScan(string barcode)
    {
        // Every exit path below sets IsBusy back to false.
        IsBusy = true;
        var casingDetails = await _pendingNRTService.GetCasingByBarcodeAsync(barcode);
        // A barcode the service cannot resolve to a casing is reported as invalid.
        if (casingDetails?.Casing is null)
        {
            await NavigationService.ShowDialogAsync($"{LocalizationManager.GetString(MessageKeys.BarcodeCannotBeAdded)}\n{LocalizationManager.GetString(MessageKeys.Barcode)}: {barcode}", LocalizationManager.GetString(MessageKeys.InvalidBarcode) ?? "");
            IsBusy = false;
            return;
        }

        // At a production facility the casing's RetreadShopId is used. Elsewhere its
        // CurrentBillingShopId is used. The header's shop is compared against this id.
        var casingRetreadShopId = Site.ShopTypeId == Api.Models.Constants.ShopTypeIds.ProductionFacility
            ? casingDetails.Casing.RetreadShopId : casingDetails.Casing.CurrentBillingShopId;
        var casingStatus = await _cachedMasterDataProvider!.GetCasingStatusByIdAsync(casingDetails.Casing.StatusId);
        var account = await _cachedMasterDataProvider!.GetAccountNameByIdAsync(casingDetails.Casing.AccountId);
        var location = await _cachedMasterDataProvider!.GetAccountLocationNameByIdAsync(casingDetails.Casing.AccountLocationId, false);
        var casingSite = await _cachedMasterDataProvider!.GetRetreadShopNameByIdAsync(casingRetreadShopId);
        // This is checked before the details text is built, because that text includes the account
        // name.
        if (account is null)
        {
            await NavigationService.ShowDialogAsync($"{LocalizationManager.GetString(MessageKeys.BarcodeCannotBeAdded)}\n{LocalizationManager.GetString(MessageKeys.Barcode)}: {barcode}", LocalizationManager.GetString(MessageKeys.NoAccount));
            IsBusy = false;
            return;
        }
        // Each rejection below shows this same text, with the reason as its title.
        var details = $"{LocalizationManager.GetString(MessageKeys.BarcodeCannotBeAdded)}\n{LocalizationManager.GetString(MessageKeys.Barcode)}: {barcode}\n{LocalizationManager.GetString(MessageKeys.Account)}: {account}\n{LocalizationManager.GetString(MessageKeys.Location)}: {location}\n{LocalizationManager.GetString(MessageKeys.Site)}: {casingSite}\n{LocalizationManager.GetString(MessageKeys.Status)}: {casingStatus}";
        // The checks run in order and only the first failing one is reported.
        if (Header.Details.Exists(x => x.Casing.Barcode == casingDetails.Casing.Barcode && x.IsScanned))
        {
            await NavigationService.ShowDialogAsync(details, LocalizationManager.GetString(MessageKeys.AlreadyScanned));
        }
        else if (Header.RetreadShopId != casingRetreadShopId)
        {
            await NavigationService.ShowDialogAsync(details, LocalizationManager.GetString(MessageKeys.WrongSite));
        }
        else if (Header.AccountId != 0 && casingDetails.Casing.AccountId != Header.AccountId)
        {
            await NavigationService.ShowDialogAsync(details, LocalizationManager.GetString(MessageKeys.WrongAccount));
        }
        else if (Header.AccountLocationId != null && casingDetails.Casing.AccountLocationId != Header.AccountLocationId)
        {
            await NavigationService.ShowDialogAsync(details, LocalizationManager.GetString(MessageKeys.WrongAccountLocation));
        }
        else if (casingDetails.Casing.StatusId != Api.Models.Constants.CasingStatusIds.PendingReview)
        {
            await NavigationService.ShowDialogAsync(details, LocalizationManager.GetString(MessageKeys.InvalidCasingStatus));
        }
        else if (Header.Details.Count > 0)
        {
            var detail = new PendingNRTDetail { HeaderId = Header.Id, Casing = casingDetails.Casing };
            await NavigateToCasingDetails(detail);
        }
        else
        {
            // The first casing of an empty header sets the scope, so the account and location
            // names are fetched again, with true passed, for the prompt.
            var accountWithNumber = await _cachedMasterDataProvider!.GetAccountNameByIdAsync(casingDetails.Casing.AccountId, true);
            var locationWithNumber = await _cachedMasterDataProvider!.GetAccountLocationNameByIdAsync(casingDetails.Casing.AccountLocationId, true);
            await ShowScopeSelection(casingDetails, accountWithNumber, locationWithNumber);
        }
        IsBusy = false;
    }

    private async Task ShowScopeSelection(PendingNRTCasingDetails casingDetails, string account, string location)
    {
        var message = $"{LocalizationManager.GetString(MessageKeys.SelectScope)}\n\n{LocalizationManager.GetString(MessageKeys.Account)}: {account}\n{LocalizationManager.GetString(MessageKeys.Location)}: {location}";
        var actionResult = await NavigationService.ShowActionSheetWithTitleAsync(LocalizationManager.GetString(MessageKeys.ChooseAnAction),
            message, [MessageKeys.ThisLocation, MessageKeys.AllLocations]);
        // Any choice except Cancel sets the scope and opens the casing.
        if (actionResult != MessageKeys.Cancel)
        {
            Header.AccountId = (long)casingDetails.Casing.AccountId!;
            // The header is scoped to the casing's location only when ThisLocation is chosen and a
            // location name exists. Otherwise it is set to null, which means all locations.
            Header.AccountLocationId = actionResult == MessageKeys.ThisLocation && location != null ? casingDetails.Casing.AccountLocationId : null;
            // The claim from the lookup is passed along with the casing.
            var detail = new PendingNRTDetail { Casing = casingDetails.Casing, Claim = casingDetails.Claim};
            await NavigateToCasingDetails(detail);
        }
    }
}
