/*
 * Lets the user open or start a pending NRT review for one retread shop site. Navigation first
 * fixes the site, either from the parameter or from a modal site picker. It then loads that site's
 * pending headers and builds list items from them, using names from cached master data; when there
 * are none, it goes straight to a new, empty review. A scanned or typed barcode is checked against
 * the casing's account, location, site and status. The code then either offers the open review
 * that already holds the casing, or asks for account-wide or location scope and starts a new
 * review unless an existing header conflicts. ExistingHeaders is the shared state: loaded on
 * arrival, trimmed on delete, cleared on leaving, and searched by the scan, conflict and
 * navigation paths.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Mvvm.ViewModels.PendingNRT;

public partial class PendingNRTReviewSelectionViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    ICachedMasterDataProvider cachedMasterData,
    IPendingNRTService pendingNRTService,
    IConnectivityService connectivityService) : BaseViewModel(navigationService, localizationManager), IDisposable
{
    private readonly ICachedMasterDataProvider _cachedMasterData = cachedMasterData;
    private readonly IPendingNRTService _pendingNRTService = pendingNRTService;
    private readonly IConnectivityService _connectivityService = connectivityService;

    [ObservableProperty]
    private RetreadShop _site;

    /// <summary>
    /// Holds the site's pending headers as loaded in OnNavigatedTo. Scan, delete and navigation all
    /// search this list instead of reloading, so it reflects only deletes made on this page.
    /// </summary>
    private List<PendingNRTHeader> ExistingHeaders = new();

    /// <summary>
    /// This class only writes this flag: it is false while the manual barcode dialog is open and
    /// true at all other times.
    /// </summary>
    [ObservableProperty]
    private bool _shouldHandleBarcodeScans = true;

    /// <summary>
    /// Stays null until a visit finds at least one header, and is replaced by a new collection on
    /// each such visit.
    /// </summary>
    [ObservableProperty]
    private ObservableCollection<PendingNRTReviewSelectionListItemViewModel> _reviewSelectionOptions;

    /// <summary>
    /// The parameter is the site; without one (the dashboard) the user picks it, and the page does
    /// not open when none is picked.
    /// </summary>
    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // A parameter that is not a RetreadShop, null included, brings up the site picker. A null
        // result makes the method return false, so the page is never shown.
        Site = parameter as RetreadShop ?? await NavigationService.PushModalAsync<SiteSelectionViewModel, object, RetreadShop>(null!);
        if (Site is null)
            return false;

        // Busy is set here and cleared at the end of OnNavigatedTo, so the busy state covers the
        // header load.
        IsBusy = true;
        PageTitle = LocalizationManager.GetString(MessageKeys.NRTReviews);

        return await base.OnNavigatingTo(parameter);
    }

    public override async Task OnNavigatedTo()
    {
        ExistingHeaders = await _pendingNRTService.GetPendingNRTHeadersBySiteAsync(Site.Id);

        // With no headers, a review with no casing is pushed. DoNavigateToNewReview then builds a
        // header with AccountId 0 and no location.
        if (!ExistingHeaders.Any())
        {
            await DoNavigateToNewReview(null);
        }
        else
        {
            var options = new List<PendingNRTReviewSelectionListItemViewModel>();

            foreach (var header in ExistingHeaders)
            {
                // Each header's names are awaited one after another. A header with no location
                // shows the upper-cased all-locations text, and CasingCount counts only scanned
                // details.
                options.Add(new PendingNRTReviewSelectionListItemViewModel()
                {
                    HeaderId = header.Id,
                    AccountName = await _cachedMasterData.GetAccountNameByIdAsync(header.AccountId, false),
                    LocationName = header.AccountLocationId is not null
                        ? await _cachedMasterData.GetAccountLocationNameByIdAsync(header.AccountLocationId, true)
                        : LocalizationManager.GetString(MessageKeys.AllLocations).ToUpper(),
                    StartDate = $"{LocalizationManager.GetString(MessageKeys.Started)}: {header.StartedDate:d}",
                    CasingCount = header.Details.Count(x => x.IsScanned),
                    AccountTypeLabel = await _cachedMasterData.GetAccountTypeByIdAsync(header.AccountId)
                });
            }

            // The list is built in full before it is assigned, so the page receives one finished
            // collection.
            ReviewSelectionOptions = new ObservableCollection<PendingNRTReviewSelectionListItemViewModel>(options);
        }

        IsBusy = false;
        await base.OnNavigatedTo();
    }

    public override async Task<bool> OnNavigatingFrom(bool isForwardNavigation)
    {
        // Clearing both lists on leaving means a return visit always reloads from the service.
        ExistingHeaders?.Clear();
        ReviewSelectionOptions?.Clear();

        return await base.OnNavigatingFrom(isForwardNavigation);
    }

    [RelayCommand]
    private async Task ShowReviewOptions(PendingNRTReviewSelectionListItemViewModel vm)
    {
        // The action sheet's single button and its destructive button are both the Delete key, and
        // the returned text is compared with that key.
        var buttonResult = await NavigationService.ShowActionSheetAsync($"{LocalizationManager.GetString(MessageKeys.OptionsMenuTitle)} {vm.AccountName} ({vm.LocationName})", new List<string>() { MessageKeys.Delete }, MessageKeys.Delete);

        var isDelete = string.Equals(buttonResult, MessageKeys.Delete);

        if (isDelete)
        {
            // isDelete is reused, so dismissing either the action sheet or this confirmation skips
            // the delete.
            isDelete = await NavigationService.ShowConfirmationAsync(
                $"{LocalizationManager.GetString(MessageKeys.Account)}: {vm.AccountName}\n{LocalizationManager.GetString(MessageKeys.Location)}: {vm.LocationName}\n{vm.StartDate}\n\n{LocalizationManager.GetString(MessageKeys.DeletePendingReviewConfirmation)}",
                LocalizationManager.GetString(MessageKeys.DeletePendingReview),
                LocalizationManager.GetString(MessageKeys.Yes),
                LocalizationManager.GetString(MessageKeys.No));
        }

        if (isDelete)
        {
            // Without internet the command simply returns, and nothing is deleted or changed.
            if (!await _connectivityService.IsInternetAvailableAsync(true))
            {
                return;
            }

            // Local state changes only when the service reports success. Both the header and the
            // list item are removed, so later scans cannot match the deleted review; on failure
            // both stay and an error is shown.
            if (await _pendingNRTService.DeletePendingNRTHeaderAsync(vm.HeaderId))
            {
                var headerToRemove = ExistingHeaders.Find(h => h.Id == vm.HeaderId);
                ExistingHeaders.Remove(headerToRemove);
                ReviewSelectionOptions.Remove(vm);
            }
            else
            {
                await NavigationService.ShowDialogAsync(
                    LocalizationManager.GetString(MessageKeys.UnexpectedErrorMessage),
                    LocalizationManager.GetString(MessageKeys.Error));
            }
        }
    }

    [RelayCommand]
    public async Task ShowListOptionsMenu()
    {
        // Only the manual-entry option is offered, and the result is compared ordinally with its
        // key.
        var menuResult = await NavigationService.ShowActionSheetAsync(
            LocalizationManager.GetString(MessageKeys.ChooseAnAction),
            MessageKeys.ManuallyEnterBarcode);

        if (string.Equals(menuResult, MessageKeys.ManuallyEnterBarcode, StringComparison.Ordinal))
        {
            // Scan handling is off only while the dialog is open and is back on before the entered
            // barcode is processed. A null or empty entry is ignored.
            ShouldHandleBarcodeScans = false;
            var barcode = await NavigationService.ShowEnterBarcodeDialogAsync();
            ShouldHandleBarcodeScans = true;

            if (!string.IsNullOrEmpty(barcode))
            {
                await ScanBarcode(barcode);
            }
        }
    }

    [RelayCommand]
    public async Task ScanBarcode(string barcode)
    {
        // The connectivity check runs before busy is set, so returning when offline leaves IsBusy
        // untouched.
        if (!await _connectivityService.IsInternetAvailableAsync(true))
        {
            return;
        }

        IsBusy = true;
        BusyMessage = LocalizationManager.GetString(MessageKeys.Loading);
        await Task.Delay(100);

        var casingDetails = await _pendingNRTService.GetCasingByBarcodeAsync(barcode);

        // A null result and a result with no casing both count as an invalid barcode. Every early
        // return below clears IsBusy itself.
        if (casingDetails?.Casing is null)
        {
            await NavigationService.ShowDialogAsync(
                $"{LocalizationManager.GetString(MessageKeys.BarcodeCannotBeAdded)}\n{LocalizationManager.GetString(MessageKeys.Barcode)}: {barcode}",
                LocalizationManager.GetString(MessageKeys.InvalidBarcode));
            IsBusy = false;

            return;
        }

        // Both ids are needed, because the name lookups and the scope checks later in the flow
        // depend on them.
        if (!casingDetails.Casing.AccountId.HasValue || !casingDetails.Casing.AccountLocationId.HasValue)
        {
            await NavigationService.ShowDialogAsync(
                $"{LocalizationManager.GetString(MessageKeys.BarcodeCannotBeAdded)}\n{LocalizationManager.GetString(MessageKeys.Barcode)}: {barcode}",
                LocalizationManager.GetString(MessageKeys.NoAccount));
            IsBusy = false;

            return;
        }

        // Copies the work order number onto the casing, so it travels with the casing into a new
        // review.
        casingDetails.Casing.WorkOrderNumber = casingDetails.WorkOrderNumber;

        // Picks which shop id must match the site. For example, take a production facility site
        // with Id 5 and a casing with RetreadShopId 5 and CurrentBillingShopId 7: the scan passes.
        // The same casing at a non-production site with Id 5 is compared on 7 and fails as wrong
        // site.
        long? casingRetreadShopId = Site.ShopTypeId == Api.Models.Constants.ShopTypeIds.ProductionFacility
            ? casingDetails.Casing.RetreadShopId
            : casingDetails.Casing.CurrentBillingShopId;

        // The names are fetched before the site and status checks, so both rejection dialogs can
        // show the same preamble.
        var casingStatus = await _cachedMasterData.GetCasingStatusByIdAsync(casingDetails.Casing.StatusId.Value);
        var retreadShopName = await _cachedMasterData.GetRetreadShopNameByIdAsync(casingRetreadShopId);
        var accountName = await _cachedMasterData.GetAccountNameByIdAsync(casingDetails.Casing.AccountId, false);
        var locationName = await _cachedMasterData.GetAccountLocationNameByIdAsync(casingDetails.Casing.AccountLocationId, true);

        var barcodeAlertErrorPreamble = $"{LocalizationManager.GetString(MessageKeys.BarcodeCannotBeAdded)}\n{LocalizationManager.GetString(MessageKeys.Barcode)}: {barcode}\n{LocalizationManager.GetString(MessageKeys.Account)}: {accountName}\n{LocalizationManager.GetString(MessageKeys.Location)}: {locationName}\n{LocalizationManager.GetString(MessageKeys.Site)}: {retreadShopName}\n{LocalizationManager.GetString(MessageKeys.Status)}: {casingStatus}";

        if (Site.Id != casingRetreadShopId)
        {
            await NavigationService.ShowDialogAsync(
                barcodeAlertErrorPreamble,
                LocalizationManager.GetString(MessageKeys.WrongSite));
            IsBusy = false;

            return;
        }

        // Only casings whose status is PendingReview go further.
        if (casingDetails.Casing.StatusId != Api.Models.Constants.CasingStatusIds.PendingReview)
        {
            await NavigationService.ShowDialogAsync(
                barcodeAlertErrorPreamble,
                LocalizationManager.GetString(MessageKeys.InvalidCasingStatus));
            IsBusy = false;

            return;
        }

        // Searches every loaded header for a scanned detail with this barcode, ignoring case;
        // details not yet scanned do not count. The first matching header is used.
        var existingHeaderWithBarcode = ExistingHeaders.Find(h => h.Details.Exists(d => string.Equals(d.Casing.Barcode, barcode, StringComparison.OrdinalIgnoreCase) && d.IsScanned));

        if (existingHeaderWithBarcode is not null)
        {
            await ShowOpenReviewDialog(existingHeaderWithBarcode);
        }
        else
        {
            await ShowScopeSelection(casingDetails);
        }

        IsBusy = false;
    }

    private async Task ShowOpenReviewDialog(PendingNRTHeader existingHeaderWithBarcode)
    {
        var preamble = string.Empty;

        // The preamble names the location only for a location-scoped header; an account-wide
        // header shows the account and start date only.
        if (existingHeaderWithBarcode.AccountLocationId is not null)
        {
            var headerAccount = await _cachedMasterData.GetAccountNameByIdAsync(existingHeaderWithBarcode.AccountId, false);
            var headerAccountLocation = await _cachedMasterData.GetAccountLocationNameByIdAsync(existingHeaderWithBarcode.AccountLocationId, true);

            preamble = $"{LocalizationManager.GetString(MessageKeys.Account)}: {headerAccount}\n{LocalizationManager.GetString(MessageKeys.Location)}: {headerAccountLocation}\n{LocalizationManager.GetString(MessageKeys.Started)}: {existingHeaderWithBarcode.StartedDate:d}";
        }
        else
        {
            var headerAccount = await _cachedMasterData.GetAccountNameByIdAsync(existingHeaderWithBarcode.AccountId, false);

            preamble = $"{LocalizationManager.GetString(MessageKeys.Account)}: {headerAccount}\n{LocalizationManager.GetString(MessageKeys.Started)}: {existingHeaderWithBarcode.StartedDate:d}";
        }

        var buttonResult =
            await NavigationService.ShowActionSheetWithTitleAsync(
                LocalizationManager.GetString(MessageKeys.CasingExistsOnOpenPendingReview),
                preamble,
                MessageKeys.OpenReview);

        // Only the OpenReview choice navigates. Any other result, including dismissal, leaves the
        // user on this page.
        if (buttonResult == MessageKeys.OpenReview)
        {
            // A throwaway list item carrying just the header id is enough, because
            // DoNavigateToExistingReview reads only HeaderId.
            await DoNavigateToExistingReview(new PendingNRTReviewSelectionListItemViewModel() { HeaderId = existingHeaderWithBarcode.Id });
        }
    }

    /// <summary>
    /// Checks run in this order. An account-wide header for the casing's account blocks either
    /// choice. Choosing all locations is blocked by any header for the account. Choosing this
    /// location is blocked by a header for the same location. For example, if account 12 has a
    /// review only for location 40, a casing from location 41 can start a this-location review, but
    /// an all-locations review conflicts with the one for location 40.
    /// </summary>
    private async Task ShowScopeSelection(PendingNRTCasingDetails casingDetails)
    {
        var accountWithNumber = await _cachedMasterData.GetAccountNameByIdAsync(casingDetails.Casing.AccountId, true);
        var account = await _cachedMasterData.GetAccountNameByIdAsync(casingDetails.Casing.AccountId, false);
        var location = await _cachedMasterData.GetAccountLocationNameByIdAsync(casingDetails.Casing.AccountLocationId, true);
        var preamble = $"{LocalizationManager.GetString(MessageKeys.SelectScope)}\n\n{LocalizationManager.GetString(MessageKeys.Account)}: {accountWithNumber}\n{LocalizationManager.GetString(MessageKeys.Location)}: {location}";

        var buttonResult = await NavigationService.ShowActionSheetWithTitleAsync(
            LocalizationManager.GetString(MessageKeys.ChooseAnAction),
            preamble,
            MessageKeys.ThisLocation,
            MessageKeys.AllLocations);

        // A null result, meaning the sheet was dismissed, does nothing.
        if (buttonResult is not null)
        {
            if (ExistingHeaders.Find(x => x.AccountId == casingDetails.Casing.AccountId && x.AccountLocationId is null) is not null)
            {
                // First uses the same predicate that Find just matched, so it cannot throw here.
                var existingAccountLevelHeader = ExistingHeaders.First(x => x.AccountId == casingDetails.Casing.AccountId && x.AccountLocationId is null);
                var headerMessage = $"{LocalizationManager.GetString(MessageKeys.PendingReviewAlreadyInProgressFor)} {account}\n{LocalizationManager.GetString(MessageKeys.DateStarted)}: {existingAccountLevelHeader.StartedDate:d}\n{LocalizationManager.GetString(MessageKeys.CannotStartAnotherPendingReview)}";

                await ShowConflictingReviewDialog(existingAccountLevelHeader, headerMessage);
            }
            else if (string.Equals(buttonResult, MessageKeys.AllLocations) && ExistingHeaders.Find(x => x.AccountId == casingDetails.Casing.AccountId) is not null)
            {
                var existingHeader = ExistingHeaders.First(x => x.AccountId == casingDetails.Casing.AccountId);
                var existingHeadersAccountLocation = await _cachedMasterData.GetAccountLocationNameByIdAsync(existingHeader.AccountLocationId, false);
                var headerMessage = $"{LocalizationManager.GetString(MessageKeys.PendingReviewAlreadyInProgressFor)} {account}, {existingHeadersAccountLocation}\n{LocalizationManager.GetString(MessageKeys.DateStarted)}: {existingHeader.StartedDate:d}\n{LocalizationManager.GetString(MessageKeys.CannotStartAnotherPendingReview)}";

                await ShowConflictingReviewDialog(existingHeader, headerMessage);
            }
            else if (string.Equals(buttonResult, MessageKeys.ThisLocation) && ExistingHeaders.Find(x => x.AccountLocationId is not null && x.AccountLocationId == casingDetails.Casing.AccountLocationId) is not null)
            {
                var existingHeader = ExistingHeaders.First(x => x.AccountLocationId is not null && x.AccountLocationId == casingDetails.Casing.AccountLocationId);
                var existingHeadersAccountLocation = await _cachedMasterData.GetAccountLocationNameByIdAsync(existingHeader.AccountLocationId, false);
                var headerMessage = $"{LocalizationManager.GetString(MessageKeys.PendingReviewAlreadyInProgressFor)} {account}, {existingHeadersAccountLocation}\n{LocalizationManager.GetString(MessageKeys.DateStarted)}: {existingHeader.StartedDate:d}\n{LocalizationManager.GetString(MessageKeys.CannotStartAnotherPendingReview)}";

                await ShowConflictingReviewDialog(existingHeader, headerMessage);
            }
            else
            {
                // Location scope is chosen only for ThisLocation; any other non-null result starts
                // an account-wide review with no location.
                await DoNavigateToNewReview(casingDetails, string.Equals(buttonResult, MessageKeys.ThisLocation));
            }
        }
    }

    private async Task ShowConflictingReviewDialog(PendingNRTHeader existingHeader, string errorMessage)
    {
        var buttonResult = await NavigationService.ShowActionSheetWithTitleAsync(
            string.Empty,
            errorMessage,
            MessageKeys.OpenReview);

        if (string.Equals(buttonResult, MessageKeys.OpenReview))
        {
            await DoNavigateToExistingReview(new PendingNRTReviewSelectionListItemViewModel { HeaderId = existingHeader.Id });
        }
    }

    [RelayCommand]
    private async Task DoNavigateToExistingReview(PendingNRTReviewSelectionListItemViewModel review)
    {
        // The header comes from ExistingHeaders by id. CasingDetails is null, so the summary opens
        // without a newly scanned casing.
        var existingHeader = ExistingHeaders.Find(x => x.Id == review.HeaderId);

        await NavigationService.PushAsync<PendingNRTSummaryViewModel, PendingNRTNavigationParameter>(
            new PendingNRTNavigationParameter { Header = existingHeader, CasingDetails = null, Site = Site, CachedMasterData = _cachedMasterData }, true);
    }

    private async Task DoNavigateToNewReview(PendingNRTCasingDetails casingDetails, bool scopeIsLocationLevel = false)
    {
        IsBusy = true;

        // With no casing, AccountId falls back to 0. A location is set only for location scope
        // with a casing that has one, and the start time is local time.
        var pendingNRTHeader = new PendingNRTHeader()
        {
            RetreadShopId = Site.Id,
            Details = new List<PendingNRTDetail>(),
            AccountId = casingDetails?.Casing.AccountId ?? 0,
            AccountLocationId = scopeIsLocationLevel && casingDetails is not null && casingDetails?.Casing.AccountLocationId is not null ? casingDetails.Casing.AccountLocationId.Value : null,
            StartedDate = DateTime.Now
        };

        await NavigationService.PushAsync<PendingNRTSummaryViewModel, PendingNRTNavigationParameter>(
            new PendingNRTNavigationParameter { Header = pendingNRTHeader, CasingDetails = casingDetails, Site = Site, CachedMasterData = _cachedMasterData }, true);

        // Busy is cleared only after the push call returns.
        IsBusy = false;
    }

    public void Dispose()
    {
        // Disposes the cached master data provider this view model was given. That same instance
        // is the one placed in each navigation parameter built above.
        _cachedMasterData?.Dispose();
    }
}
