/*
 * Gathers the e-mail details for completing a move-casing note and hands them back as a report
 * record; nothing is sent from here. OnNavigatingTo fills the header fields and a default subject
 * from the note. SendEmailAsync turns on validation and stops on any error. Otherwise it closes
 * the modal with a DeliveryNoteEmailReportHistory built from the note id, the current user, and
 * the base class's subject, comments and formatted recipients.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.Utilities;
using Retread.Mobile.Mvvm.ViewModels.Support;

namespace Retread.Mobile.Mvvm.ViewModels.MoveCasings;

/// <summary>
/// The e-mail report of a move-casing note being completed (the parameter: its
/// DeliveryNoteSummary); the report goes back to the caller, who completes the note with it.
/// </summary>
public partial class MoveCasingsEmailViewModel(INavigationService navigationService, ILocalizationManager localizationManager, IUserSessionService userSessionService)
    : BaseEmailViewModel(navigationService, localizationManager)
{
    private DeliveryNoteSummary _note;

    [ObservableProperty] private string _title;
    [ObservableProperty] private string _deliveryNoteNumber;
    [ObservableProperty] private string _fromLocationDisplay;
    [ObservableProperty] private string _toLocationDisplay;
    /// <summary>
    /// The note's casing count, shown as 0 when the note has none.
    /// </summary>
    [ObservableProperty] private int _scannedCasingCount;

    public override Task<bool> OnNavigatingTo(object parameter)
    {
        _note = parameter as DeliveryNoteSummary;
        PageTitle = LocalizationManager.GetString(MessageKeys.EmailDocument);
        Title = LocalizationManager.GetString(MoveCasingNotes.TitleKey(_note));
        DeliveryNoteNumber = _note.DeliveryNoteNumber;
        FromLocationDisplay = _note.OriginShopName;
        ToLocationDisplay = MoveCasingNotes.Destination(_note);
        ScannedCasingCount = _note.CasingCount ?? 0;
        // Trim drops the stray space left when the title or note number is empty.
        Subject = $"{Title} {DeliveryNoteNumber}".Trim();
        return base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private async Task SendEmailAsync()
    {
        // Validation is switched on only at the first send, so no errors show before the user
        // tries.
        EnableValidation = true;
        if (await HasErrorsAsync())
        {
            return;
        }

        var user = userSessionService.CurrentUserContext.User;
        // The record gets an id made on the device, and it takes the user's language code for the
        // report.
        await NavigationService.PopModalAsync(new DeliveryNoteEmailReportHistory
        {
            Id = UniqueIdGenerator.GetUniqueId(),
            DeliveryNoteId = _note.Id,
            DriverUserId = user.Id,
            Subject = Subject,
            Body = Comments,
            CustomerEmailAddress = FormattedRecipients,
            LanguageCode = user.LanguageCode,
        });
    }
}
