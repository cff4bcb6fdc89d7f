/*
 * Sends the receiving session to the server together with a report e-mail built from the
 * recipients, subject and comments fields of the base e-mail page. The summary page passes itself
 * in, and its session and site are read here. Casings the server accepted are removed from the
 * session one by one. The session is cleared, disposed and the app returns to its root only when
 * no casing failed. Otherwise the remaining barcodes are listed and the user stays on this page.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Support;

namespace Retread.Mobile.Mvvm.ViewModels.Receiving;

/// <summary>
/// Uploads the receiving session with its report e-mail, after confirmation. The casings the
/// server received leave the session; when none failed the session is cleared and the app goes
/// back to its first page, else the failed barcodes are shown.
/// </summary>
public partial class ReceivingEmailViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IReceivingService receivingService,
    IUserSessionService userSessionService,
    IConnectivityService connectivityService) : BaseEmailViewModel(navigationService, localizationManager)
{
    [ObservableProperty] private ReceivingSummaryViewModel _receivingSummary = null!;
    [ObservableProperty] private bool _isPlantToPlant;
    [ObservableProperty] private bool _isEditRecipientsEnabled = true;
    [ObservableProperty] private bool _isEditSubjectEnabled = true;
    [ObservableProperty] private bool _isEditCommentsEnabled = true;

    /// <summary>The parameter is the session's summary.</summary>
    public override Task<bool> OnNavigatingTo(object parameter)
    {
        ReceivingSummary = (ReceivingSummaryViewModel)parameter;
        PageTitle = LocalizationManager.GetString(MessageKeys.EmailReport);
        // True only when every scanned casing sits on a plant-to-plant note, and also true for an
        // empty list, because All returns true on no items.
        IsPlantToPlant = ReceivingSummary.Session.GetScannedCasings().All(x => x.Item2.DocumentType == ReceivingDocumentType.PlantToPlantTransferNote);
        // The recipients default to the signed-in user's e-mail, or stay null when there is no
        // user context.
        Recipients = userSessionService.CurrentUserContext?.User?.Email;
        Subject = $"{LocalizationManager.GetString(MessageKeys.ReceivingEmailReport)} {ReceivingSummary.ReceivingSite?.UniqueName}";
        return base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private async Task SendEmailAsync()
    {
        var session = ReceivingSummary.Session;
        // Validation from the base page runs first, then the confirmation, then the connectivity
        // check; the first failure stops sending.
        if (await HasErrorsAsync()
            || !await NavigationService.ShowConfirmationAsync(
                LocalizationManager.GetString(IsPlantToPlant ? MessageKeys.AreYouSureYouWantToReceiveThisPlantToPlantTransfer : MessageKeys.AreYouSureYouWantToReceiveAllScannedItems),
                LocalizationManager.GetString(MessageKeys.Receive),
                LocalizationManager.GetString(MessageKeys.lblOK),
                LocalizationManager.GetString(MessageKeys.lblCancel))
            || !await connectivityService.IsInternetAvailableAsync())
            return;

        IsBusy = true;
        // IsBusy is set true before this call and false after it, around the upload only.
        var response = await receivingService.UploadReceivingSessionAsync(session, new ReportEmailInfo { Recipients = FormattedRecipients, Subject = Subject, Body = Comments });
        IsBusy = false;
        if (!response.IsSuccess)
        {
            // The server's error text is preferred, with the generic receiving error as fallback,
            // and the session stays untouched.
            await NavigationService.ShowDialogAsync(response.ErrorMessage ?? LocalizationManager.GetString(MessageKeys.ReceivingError), LocalizationManager.GetString(MessageKeys.ReceivingError));
            return;
        }

        // Casings the server received are removed from the session, so a retry sends only the
        // rest.
        foreach (var received in response.Data.Succeeded)
        {
            await session.RemoveScannedCasingAsync(received.CasingId);
        }

        if (response.Data.Failed.Count > 0)
        {
            // The barcodes are read from the session after the removals above, so they are the
            // casings still waiting to be received.
            var barcodes = session.GetScannedCasings().Select(x => x.Item1.Barcode);
            await NavigationService.ShowDialogAsync(string.Join(", ", barcodes), LocalizationManager.GetString(MessageKeys.BarcodesCouldNotBeReceived));
            return;
        }

        // The session is cleared before being disposed, and only after every casing succeeded.
        await session.ClearScannedCasingsAsync();
        session.Dispose();
        await NavigationService.RootAsync();
    }
}
