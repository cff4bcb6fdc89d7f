/*
 * Collects recipients, subject, comments and a file format, then e-mails a report on a list of
 * casing ids handed in on navigation. OnNavigatingTo must run before sending: it stores the ids,
 * shows their count and fills in the default subject. SendEmailAsync checks the form, calls
 * ITireInquiryService.EmailReportAsync with the ids and the entered details, and then either
 * closes the page or reports the failure.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Support;

namespace Retread.Mobile.Mvvm.ViewModels.TireInquiry;

/// <summary>
/// E-mails the inquiry report of the casings found, as a PDF or a CSV file, to the recipients.
/// </summary>
public partial class TireInquiryEmailViewModel : BaseEmailViewModel
{
    private readonly ITireInquiryService _tireInquiryService;
    /// <summary>
    /// Starts empty and is replaced by the list given on navigation. The same list is later sent
    /// with the report.
    /// </summary>
    private List<long> _casingIds = [];

    [ObservableProperty]
    private int _totalScannedCount;

    [ObservableProperty]
    private bool _isPDFFormat = true;

    [ObservableProperty]
    private bool _isCSVFormat;

    public TireInquiryEmailViewModel(INavigationService navigationService, ILocalizationManager localizationManager, ITireInquiryService tireInquiryService)
        : base(navigationService, localizationManager)
    {
        _tireInquiryService = tireInquiryService;
        PageTitle = localizationManager.GetString(MessageKeys.EmailTireInquiry);
    }

    public string TotalScannedLabel => LocalizationManager.GetString(MessageKeys.TotalScanned);
    public bool IsEditRecipientsEnabled => true;
    public bool IsEditSubjectEnabled => true;
    public bool IsEditCommentsEnabled => true;

    /// <summary>Takes the ids of the casings to report on.</summary>
    public override Task<bool> OnNavigatingTo(object parameter)
    {
        // The parameter must be a List<long>, because the cast throws for any other type.
        _casingIds = (List<long>)parameter;
        TotalScannedCount = _casingIds.Count;
        // The subject is reset to the localized default on every navigation, which overwrites any
        // earlier edit.
        Subject = LocalizationManager.GetString(MessageKeys.TireInquiryReport);
        return base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private async Task SendEmailAsync()
    {
        // Validation is turned on just before the check. If the form has errors, nothing is sent.
        EnableValidation = true;
        if (await HasErrorsAsync())
            return;

        NavigationService.ShowLoadingIndicator(LocalizationManager.GetString(MessageKeys.Sending));
        // CSV is used only when IsCSVFormat is true. In every other case, including when both
        // format flags are false, the report goes as PDF.
        var sent = await _tireInquiryService.EmailReportAsync(_casingIds, new ReportEmailInfo
        {
            Recipients = FormattedRecipients,
            Subject = Subject,
            Body = Comments,
            ReportFormat = IsCSVFormat ? ReportFormat.CSV : ReportFormat.PDF,
        });
        NavigationService.CloseLoadingIndicator();
        // On success the page is popped. On failure the page stays open with its entries and an
        // error dialog is shown.
        if (sent)
            await NavigationService.PopAsync();
        else
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.ErrorSendingEmail));
    }
}
