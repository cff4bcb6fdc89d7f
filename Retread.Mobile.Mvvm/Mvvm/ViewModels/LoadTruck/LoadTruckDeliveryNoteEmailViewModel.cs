/*
 * Prepares the e-mail report of a delivery note from its list item. The account, note number, date
 * and casing counts are copied for display, and the subject, recipients and comments are prefilled
 * from any report already stored for the note. Sending validates the form and closes the modal
 * page, handing a DeliveryNoteEmailReportHistory back to whoever pushed it; nothing is saved here.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.Utilities;
using Retread.Mobile.Mvvm.ViewModels.Documents;
using Retread.Mobile.Mvvm.ViewModels.Support;

namespace Retread.Mobile.Mvvm.ViewModels.LoadTruck;

/// <summary>
/// The e-mail report of a delivery note being loaded (the parameter: its list item). It opens on
/// the report written before, if any, and returns the report to the caller, who keeps it until
/// the note is uploaded.
/// </summary>
public partial class LoadTruckDeliveryNoteEmailViewModel : BaseEmailViewModel
{
    private readonly IUserSessionService _userSessionService;
    private readonly IDeliveryNoteService _deliveryNoteService;
    /// <summary>
    /// The report already stored for this note, or null. On send its Id is reused, so an edited
    /// report keeps the same identity.
    /// </summary>
    private DeliveryNoteEmailReportHistory _previousEmailData;

    [ObservableProperty] private DeliveryNoteListItemViewModel _deliveryDocumentSummary;
    [ObservableProperty] private string _accountName;
    [ObservableProperty] private string _accountLocationName;
    [ObservableProperty] private string _deliveryNoteNumber;
    [ObservableProperty] private string _deliveryDateDisplay;
    [ObservableProperty] private string _accountTypeLabel;
    [ObservableProperty] private int? _casingCount;
    [ObservableProperty] private int? _scannedCasingCount;

    public LoadTruckDeliveryNoteEmailViewModel(INavigationService navigationService, ILocalizationManager localizationManager, IUserSessionService userSessionService, IDeliveryNoteService deliveryNoteService)
        : base(navigationService, localizationManager)
    {
        _userSessionService = userSessionService;
        _deliveryNoteService = deliveryNoteService;
    }

    public string DeliveryLabel => LocalizationManager.GetString(MessageKeys.Delivery);

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // Expects a DeliveryNoteListItemViewModel; every header field below is read from it.
        DeliveryDocumentSummary = parameter as DeliveryNoteListItemViewModel;
        PageTitle = LocalizationManager.GetString(MessageKeys.EmailNote);
        AccountName = DeliveryDocumentSummary.AccountName;
        AccountLocationName = DeliveryDocumentSummary.AccountLocationName;
        DeliveryNoteNumber = DeliveryDocumentSummary.DeliveryNoteNumber;
        DeliveryDateDisplay = DeliveryDocumentSummary.DeliveryDateDisplay;
        AccountTypeLabel = DeliveryDocumentSummary.AccountType;
        CasingCount = DeliveryDocumentSummary.TotalCasingCount;
        ScannedCasingCount = DeliveryDocumentSummary.ProcessedCasingCount;

        // Without an earlier report the subject falls back to the localized report title and the
        // note number, trimmed. For example, title "Report" with no number gives "Report" rather
        // than "Report ". Recipients and comments then stay null.
        _previousEmailData = await _deliveryNoteService.GetDeliveryNoteEmailAsync(DeliveryDocumentSummary.Id);
        Subject = _previousEmailData?.Subject ?? $"{LocalizationManager.GetString(MessageKeys.DeliveryNoteReport)} {DeliveryNoteNumber}".Trim();
        Recipients = _previousEmailData?.CustomerEmailAddress;
        Comments = _previousEmailData?.Body;
        return await base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private async Task SendEmailAsync()
    {
        // On validation errors the page stays open and returns nothing.
        if (await HasErrorsAsync())
        {
            return;
        }

        var user = _userSessionService.CurrentUserContext.User;
        // The report is the modal's result, and the caller decides whether to store it. Recipients
        // go in as FormattedRecipients, not as the raw entry.
        await NavigationService.PopModalAsync(new DeliveryNoteEmailReportHistory
        {
            Id = _previousEmailData?.Id ?? UniqueIdGenerator.GetUniqueId(),
            DeliveryNoteId = DeliveryDocumentSummary.Id,
            DriverUserId = user.Id,
            Subject = Subject,
            Body = Comments,
            CustomerEmailAddress = FormattedRecipients,
            LanguageCode = user.LanguageCode,
        });
    }
}
