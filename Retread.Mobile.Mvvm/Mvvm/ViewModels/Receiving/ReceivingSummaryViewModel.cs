/*
 * Summarizes a receiving session by grouping its scanned casings into documents, and those
 * documents by document type label. It derives counts of scanned, not-scanned, expected and
 * previously received casings from the documents' totals. The page filters by document type, opens
 * a document page with the same session, and passes itself to the e-mail page, which reads Session
 * and ReceivingSite from it.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.Receiving;

/// <summary>
/// The receiving session by document, grouped by document type, with the scanned, not-scanned,
/// expected and previously received counts; a document opens, and the session is uploaded with
/// an e-mail report from here.
/// </summary>
public partial class ReceivingSummaryViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager) : BaseViewModel(navigationService, localizationManager)
{
    /// <summary>
    /// Groups are keyed by the localized document type label, not by the message key.
    /// </summary>
    private List<GroupedReceivingDocument> _documents = [];
    private string _filterKey = MessageKeys.All;

    [ObservableProperty] private RetreadShop? _receivingSite;
    [ObservableProperty] private int _scannedCount;
    [ObservableProperty] private int _notScannedCount;
    [ObservableProperty] private int _expectedCount;
    [ObservableProperty] private int _previouslyScannedCount;
    [ObservableProperty] private bool _showFilter;
    [ObservableProperty] private string? _selectedFilterOption;
    [ObservableProperty] private IEnumerable<GroupedReceivingDocument> _filteredDocuments = [];

    /// <summary>
    /// Public so the e-mail page can reach the session it uploads.
    /// </summary>
    public IReceivingSession Session { get; private set; } = null!;

    public string ScannedLabel => LocalizationManager.GetString(MessageKeys.Scanned);
    public string NotScannedLabel => LocalizationManager.GetString(MessageKeys.NotScanned);
    public string ExpectedLabel => LocalizationManager.GetString(MessageKeys.Expected);
    public string PreviouslyScannedLabel => LocalizationManager.GetString(MessageKeys.PreviouslyScanned);
    public string FilterLabel => LocalizationManager.GetString(MessageKeys.Filter);
    public string TotalLabel => LocalizationManager.GetString(MessageKeys.Total);
    public string FromLabel => LocalizationManager.GetString(MessageKeys.From);
    public string ToLabel => LocalizationManager.GetString(MessageKeys.To);

    /// <summary>The message key of a document type's name.</summary>
    internal static string DocumentTypeKey(ReceivingDocumentType type) => type switch
    {
        ReceivingDocumentType.WorkOrder => MessageKeys.WorkOrder,
        ReceivingDocumentType.PlantToPlantTransferNote => MessageKeys.PlantToPlant,
        ReceivingDocumentType.CasingTransfer => MessageKeys.CasingTransfer,
        _ => MessageKeys.FinishedGoodsTransfer,
    };

    /// <summary>The parameter is the receiving site and its session.</summary>
    public override Task<bool> OnNavigatingTo(object parameter)
    {
        (ReceivingSite, Session) = ((RetreadShop, IReceivingSession))parameter;
        PageTitle = LocalizationManager.GetString(MessageKeys.DocumentSummary);

        var scanned = Session.GetScannedCasings();
        // Casings are grouped per document by type and id; the last scanned entry's copy of the
        // document supplies its totals.
        var documents = scanned
            .GroupBy(x => (x.Item2.DocumentType, x.Item2.Id))
            .Select(x => new ReceivingDocumentListItemViewModel
            {
                Document = x.Last().Item2,
                DocumentTypeLabel = LocalizationManager.GetString(DocumentTypeKey(x.Key.DocumentType)),
                ReceivedCasings = x.Last().Item2.ReceivedCasings + x.Count(),
            })
            .ToList();
        _documents = documents
            .GroupBy(x => x.DocumentTypeLabel!)
            .Select(x => new GroupedReceivingDocument(x.Key, x))
            .ToList();

        ScannedCount = scanned.Count;
        // Expected and previously received counts cover only documents with at least one casing
        // scanned here.
        ExpectedCount = documents.Sum(x => x.Document.TotalCasings);
        PreviouslyScannedCount = documents.Sum(x => x.Document.ReceivedCasings);
        // For example, 10 expected, 2 received before and 3 scanned give 5 not scanned.
        NotScannedCount = ExpectedCount - PreviouslyScannedCount - ScannedCount;
        ShowFilter = _documents.Count > 0;
        ApplyFilter();
        return base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private async Task SetFilterOptionAsync()
    {
        // Options are offered only for the document types that have scanned casings.
        var types = Session.GetScannedCasings().Select(x => DocumentTypeKey(x.Item2.DocumentType)).Distinct();
        var choice = await NavigationService.ShowRadioSelectWithTitleAsync(FilterLabel, null!, _filterKey, [MessageKeys.All, .. types]);
        if (choice != null)
        {
            _filterKey = choice;
            ApplyFilter();
        }
    }

    [RelayCommand]
    private Task ShowDocumentAsync(ReceivingDocumentListItemViewModel item)
        => NavigationService.PushAsync<ReceivingDocumentViewModel, (RetreadShop, IReceivingSession, ReceivingSessionDocument)>((ReceivingSite!, Session, item.Document));

    [RelayCommand]
    private async Task UploadEmailAsync()
    {
        // The e-mail page opens only when the session holds at least one scanned casing.
        if (ScannedCount == 0)
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.PleaseScanItemsPriorToUploading));
            return;
        }

        await NavigationService.PushAsync<ReceivingEmailViewModel, ReceivingSummaryViewModel>(this);
    }

    private void ApplyFilter()
    {
        // The filter key is localized before comparing, because the groups are keyed by localized
        // labels.
        SelectedFilterOption = LocalizationManager.GetString(_filterKey);
        FilteredDocuments = _filterKey == MessageKeys.All
            ? _documents
            : _documents.Where(x => x.Key == SelectedFilterOption).ToList();
    }
}
