/*
 * Backs a page for emailing a delivery note. Navigation hands in a DeliveryNoteListItemViewModel,
 * whose fields are copied into bindable properties. Any email already saved for that note is then
 * loaded to prefill the subject, recipients and comments. Sending validates through the base
 * class, asks for confirmation, builds a DeliveryNoteEmailReportHistory and returns it by popping
 * the modal; no email leaves from here. OnNavigatingTo must run first, because later steps read
 * DeliveryDocumentSummary and _previousEmailData.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.Utilities;
using Retread.Mobile.Mvvm.ViewModels.Documents;
using Retread.Mobile.Mvvm.ViewModels.Support;
using System.Threading.Tasks;

namespace Retread.Mobile.Mvvm.ViewModels.Delivery
{
    public partial class DeliveryEmailViewModel : BaseEmailViewModel
    {
        private readonly IUserSessionService _userSessionService;
        private readonly IDeliveryNoteService _deliveryNoteService;

        [ObservableProperty]
        private DeliveryNoteListItemViewModel _deliveryDocumentSummary;
        /// <summary>
        /// Set by PopulateEmailDetailsAsync. It is null when the note has no saved email, and
        /// SendEmailAsync then generates a fresh Id.
        /// </summary>
        private DeliveryNoteEmailReportHistory _previousEmailData;

        [ObservableProperty]
        private string _accountName;

        [ObservableProperty]
        private string _accountLocationName;

        [ObservableProperty]
        private string _deliveryNoteNumber;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(DeliveryDateDisplay))]
        private System.DateTime _deliveryDate;

        [ObservableProperty]
        private int? _casingCount;

        [ObservableProperty]
        private int? _scannedCasingCount;

        [ObservableProperty]
        private string _accountTypeLabel;

        [ObservableProperty]
        private bool _isEditRecipientsEnabled;

        public DeliveryEmailViewModel(INavigationService navigationService, ILocalizationManager localizationManager, IUserSessionService userSessionService, IDeliveryNoteService deliveryNoteService) : base(navigationService, localizationManager)
        {
            _userSessionService = userSessionService;
            _deliveryNoteService = deliveryNoteService;
        }

        public string DeliveryLabel => LocalizationManager.GetString(MessageKeys.Delivery);
        /// <summary>
        /// The date uses the current culture's short date format; the page binds it before the
        /// note is given.
        /// </summary>
        public string DeliveryDateDisplay => DeliveryDocumentSummary?.DateLabel + ": " + this.DeliveryDate.ToShortDateString();

        public override async Task<bool> OnNavigatingTo(object parameter)
        {
            // The as-cast gives null for any other parameter type, and PopulateLabels reads the
            // summary without a null check.
            DeliveryDocumentSummary = parameter as DeliveryNoteListItemViewModel;

            PopulateLabels();
            // Runs after the labels are filled, because the lookup needs the summary's Id.
            await PopulateEmailDetailsAsync();

            // The base navigation result is returned only after the prefill has finished.
            return await base.OnNavigatingTo(parameter);
        }

        private void PopulateLabels()
        {
            PageTitle = LocalizationManager.GetString(MessageKeys.EmailNote);
            AccountName = DeliveryDocumentSummary.AccountName;
            AccountLocationName = DeliveryDocumentSummary.AccountLocationName;
            DeliveryNoteNumber = DeliveryDocumentSummary.DeliveryNoteNumber;
            DeliveryDate = DeliveryDocumentSummary.DeliveryDate;
            CasingCount = DeliveryDocumentSummary.TotalCasingCount;
            ScannedCasingCount = DeliveryDocumentSummary.ProcessedCasingCount;
            AccountTypeLabel = DeliveryDocumentSummary.AccountType;
        }

        [RelayCommand]
        public async Task SendEmailAsync()
        {
            // IsBusy is cleared on each early return. When the send goes through, it stays set
            // while the modal closes.
            IsBusy = true;

            if (await HasErrorsAsync())
            {
                IsBusy = false;
                return;
            }

            // Change tracking stops before the confirmation prompt, whatever the user answers.
            StopTrackingChanges();
            if (!await NavigationService.ShowUploadNoteConfirmationAsync(LocalizationManager))
            {
                IsBusy = false;
                return;
            }

            // Reuses the saved email's Id when one exists, so a resend carries the same Id;
            // otherwise a new unique Id is generated.
            var emailReportToSend = new DeliveryNoteEmailReportHistory()
            {
                Id = _previousEmailData?.Id ?? UniqueIdGenerator.GetUniqueId(),
                DeliveryNoteId = DeliveryDocumentSummary.Id,
                DriverUserId = _userSessionService.CurrentUserContext.User.Id,
                Subject = Subject,
                Body = Comments,
                CustomerEmailAddress = FormattedRecipients,
                LanguageCode = _userSessionService.CurrentUserContext.User.LanguageCode
            };

            // The built report is handed back as the modal result to whatever opened this page.
            await NavigationService.PopModalAsync<DeliveryNoteEmailReportHistory>(emailReportToSend);
        }

        private async Task PopulateEmailDetailsAsync()
        {
            // Reads DeliveryDocumentSummary.Id before the null check on the summary below.
            _previousEmailData = await _deliveryNoteService.GetDeliveryNoteEmailAsync(DeliveryDocumentSummary.Id);

            if (_previousEmailData != null)
            {
                Subject = _previousEmailData.Subject;
                Recipients = _previousEmailData.CustomerEmailAddress;
                Comments = _previousEmailData.Body;
            }
            else if (DeliveryDocumentSummary != null)
            {
                // With no saved email, the subject is the localized report text, a space, then the
                // note number, e.g. the text followed by " DN1001".
                Subject = LocalizationManager.GetString(MessageKeys.DeliveryNoteReport) + " " + DeliveryDocumentSummary.DeliveryNoteNumber;
            }

        }
    }
}
