/*
 * Shows the final summary of a pending review and completes it on the server. OnNavigatingTo must
 * run first, because it stores the review header that ConfirmCompleteReviewAsync later sends by
 * id. On navigation, the header's account id and location id are turned into names through the
 * cached master data. Its scanned detail lines are counted per disposition. Confirming needs both
 * the user's consent and a connection; success returns to the root page, and failure shows an
 * error dialog and stays here.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.PendingNRT;

/// <summary>
/// The last step of a review: its account, location and start, the scanned casings counted per
/// disposition; confirming completes it on the server and goes back to the dashboard.
/// </summary>
public partial class PendingNRTCompleteReviewViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IMasterDataService masterDataService,
    IPendingNRTService pendingNRTService,
    IConnectivityService connectivityService) : BaseViewModel(navigationService, localizationManager)
{
    /// <summary>
    /// Set only in OnNavigatingTo; confirming before navigation would dereference null.
    /// </summary>
    private PendingNRTHeader _header = null!;

    [ObservableProperty] private RetreadShop? _site;
    [ObservableProperty] private string? _accountNameLabel;
    [ObservableProperty] private string? _locationNameLabel;
    [ObservableProperty] private string? _startDateLabel;
    [ObservableProperty] private ObservableCollection<string> _dispositionCounts = [];

    public string ConfirmLabel => LocalizationManager.GetString(MessageKeys.CompleteReview);

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // The parameter must be a PendingNRTNavigationParameter; any other type throws an invalid
        // cast here.
        var navigationParameter = (PendingNRTNavigationParameter)parameter;
        _header = navigationParameter.Header;
        Site = navigationParameter.Site;
        var cachedMasterData = navigationParameter.CachedMasterData;
        PageTitle = LocalizationManager.GetString(MessageKeys.CompleteReview);
        AccountNameLabel = await cachedMasterData.GetAccountNameByIdAsync(_header.AccountId);
        // A header with no location id covers every location, so the localized "all locations"
        // text is shown instead of a looked-up name.
        LocationNameLabel = _header.AccountLocationId.HasValue
            ? await cachedMasterData.GetAccountLocationNameByIdAsync(_header.AccountLocationId, true)
            : LocalizationManager.GetString(MessageKeys.AllLocations);
        StartDateLabel = $"{LocalizationManager.GetString(MessageKeys.Started)}: {_header.StartedDate:d}";
        var dispositions = await masterDataService.GetDispositionsAsync();
        // Only scanned details are counted, grouped by disposition id, for example three scanned
        // lines of disposition A and one of B give "A: 3" and "B: 1". An id missing from the
        // disposition list gets an empty name before the colon.
        DispositionCounts = new(_header.Details.Where(x => x.IsScanned).GroupBy(x => x.DispositionId)
            .Select(x => $"{dispositions.FirstOrDefault(d => d.Id == x.Key)?.Name}: {x.Count()}"));
        return await base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private async Task ConfirmCompleteReviewAsync()
    {
        // The check short-circuits: a declined confirmation returns before connectivity is tested,
        // and either failure leaves the page unchanged.
        if (!await NavigationService.ShowConfirmationAsync(
                LocalizationManager.GetString(MessageKeys.ConfirmCompleteReview),
                LocalizationManager.GetString(MessageKeys.CompleteReview),
                LocalizationManager.GetString(MessageKeys.Yes),
                LocalizationManager.GetString(MessageKeys.No))
            || !await connectivityService.IsInternetAvailableAsync(true))
        {
            return;
        }

        // Only a true result leaves the page; false keeps the user here to try again after the
        // error dialog.
        if (await pendingNRTService.CompleteReviewAsync(_header.Id))
        {
            await NavigationService.RootAsync();
        }
        else
        {
            await NavigationService.ShowDialogAsync(
                LocalizationManager.GetString(MessageKeys.UnexpectedErrorMessage),
                LocalizationManager.GetString(MessageKeys.Error));
        }
    }
}
