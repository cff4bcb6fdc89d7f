/*
 * Prepares the e-mail report of a transfer or product return from its list item. The type-specific
 * fields are copied first, then the fields common to every document, including the Id kept for
 * sending. The subject, recipients and comments are prefilled from a stored report when one
 * exists. Sending validates the form and pops the modal page with a DeliveryNoteEmailReportHistory
 * for the caller; nothing is saved here.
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
/// The e-mail report of a transfer or a product return being loaded (the parameter: its list
/// item). A transfer shows where from and where to, a product return its store. It opens on the
/// report written before, if any, and returns the report to the caller, who keeps it until the
/// note is uploaded.
/// </summary>
public partial class LoadTruckTransferEmailViewModel : BaseEmailViewModel
{
    private readonly IUserSessionService _userSessionService;
    private readonly IDeliveryNoteService _deliveryNoteService;
    private DeliveryNoteEmailReportHistory _previousEmailData;
    /// <summary>
    /// The note's Id, kept from the list item because the item itself is not held. It stays 0 if
    /// the parameter was not a document.
    /// </summary>
    private long _deliveryNoteId;

    [ObservableProperty] private string _title;
    [ObservableProperty] private string _deliveryNoteNumber;
    [ObservableProperty] private bool _isFromWeb;
    [ObservableProperty] private string _fromLabel;
    [ObservableProperty] private string _fromLocationDisplay;
    [ObservableProperty] private string _toLabel;
    [ObservableProperty] private string _toLocationDisplay;
    [ObservableProperty] private string _storeLabel;
    [ObservableProperty] private string _requestedDeliveryDateDisplay;
    /// <summary>
    /// Filled from the list item's total casing count for both document kinds.
    /// </summary>
    [ObservableProperty] private int _scannedCasingCount;

    public LoadTruckTransferEmailViewModel(INavigationService navigationService, ILocalizationManager localizationManager, IUserSessionService userSessionService, IDeliveryNoteService deliveryNoteService)
        : base(navigationService, localizationManager)
    {
        _userSessionService = userSessionService;
        _deliveryNoteService = deliveryNoteService;
    }

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        PageTitle = LocalizationManager.GetString(MessageKeys.EmailNote);
        // Transfers fill the from, to and date fields. Product returns put their return location
        // into the store label and leave from and to empty.
        if (parameter is TransferListItemViewModel transfer)
        {
            FromLabel = transfer.FromLabel;
            FromLocationDisplay = transfer.FromLocationDisplay;
            ToLabel = transfer.ToLabel;
            ToLocationDisplay = transfer.ToLocationDisplay;
            RequestedDeliveryDateDisplay = transfer.RequestedDeliveryDateDisplay;
            ScannedCasingCount = transfer.TotalCasingCount;
        }
        else if (parameter is ProductReturnListItemViewModel productReturn)
        {
            StoreLabel = productReturn.ReturnLocationDisplay;
            RequestedDeliveryDateDisplay = productReturn.RequestedReturnDateDisplay;
            ScannedCasingCount = productReturn.TotalCasingCount;
        }

        // Both item kinds also match here, so this block runs after either branch above.
        if (parameter is BaseDocumentListItemViewModel document)
        {
            _deliveryNoteId = document.Id;
            Title = document.Title;
            DeliveryNoteNumber = document.DeliveryNoteNumber;
            IsFromWeb = document.IsFromWeb;
            _previousEmailData = await _deliveryNoteService.GetDeliveryNoteEmailAsync(document.Id);
            // Without a stored report the subject is the document title and number, trimmed. Title
            // "Transfer" with number "T-5" gives "Transfer T-5", and with no number just
            // "Transfer".
            Subject = _previousEmailData?.Subject ?? $"{document.Title} {DeliveryNoteNumber}".Trim();
            Recipients = _previousEmailData?.CustomerEmailAddress;
            Comments = _previousEmailData?.Body;
        }

        return await base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private async Task SendEmailAsync()
    {
        // Validation errors keep the page open without a result.
        if (await HasErrorsAsync())
        {
            return;
        }

        var user = _userSessionService.CurrentUserContext.User;
        // The stored report's Id is reused when there is one, so a rewritten report keeps its
        // identity; otherwise a new unique Id is made.
        await NavigationService.PopModalAsync(new DeliveryNoteEmailReportHistory
        {
            Id = _previousEmailData?.Id ?? UniqueIdGenerator.GetUniqueId(),
            DeliveryNoteId = _deliveryNoteId,
            DriverUserId = user.Id,
            Subject = Subject,
            Body = Comments,
            CustomerEmailAddress = FormattedRecipients,
            LanguageCode = user.LanguageCode,
        });
    }
}
