/*
 * Shows one document of a receiving session, split into groups of scanned, not yet scanned and
 * previously received casings, with a filter by group. On navigation it takes the casings this
 * session scanned for the document, then asks the session for the server's current copy of the
 * document. Server casings already scanned here are left out of the not-scanned group. Casings in
 * the two server groups have their data augmented in batches before display.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using ReceivingSessionCasing = Retread.Mobile.Mvvm.Models.ReceivingSessionCasing;

namespace Retread.Mobile.Mvvm.ViewModels.Receiving;

/// <summary>
/// One document of a receiving session: its casings scanned in the session, those not scanned
/// yet and those received before, as the server has them now (the scanned ones only when it
/// does not answer).
/// </summary>
public partial class ReceivingDocumentViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager) : BaseViewModel(navigationService, localizationManager)
{
    /// <summary>
    /// Built once per navigation in fixed order; the filter only selects from it.
    /// </summary>
    private List<(string Key, GroupedReceivingCasing Group)> _groups = [];
    /// <summary>
    /// Holds a message key, not display text; ApplyFilter localizes it for the label.
    /// </summary>
    private string _filterKey = MessageKeys.All;

    [ObservableProperty] private RetreadShop? _receivingSite;
    [ObservableProperty] private ReceivingSessionDocument _document = new();
    [ObservableProperty] private string? _documentTypeLabel;
    [ObservableProperty] private int _receivedCasings;
    [ObservableProperty] private int _totalCasings;
    [ObservableProperty] private bool _showFilter = true;
    [ObservableProperty] private string? _selectedFilterOption;
    [ObservableProperty] private IEnumerable<GroupedReceivingCasing> _filteredCasings = [];

    public string FromLabel => LocalizationManager.GetString(MessageKeys.From);
    public string ToLabel => LocalizationManager.GetString(MessageKeys.To);
    public string FilterLabel => LocalizationManager.GetString(MessageKeys.Filter);
    public string TotalLabel => LocalizationManager.GetString(MessageKeys.Total);
    public string DotAgeLabel => LocalizationManager.GetString(MessageKeys.DOTAge);
    public string TimesRetreadedLabel => LocalizationManager.GetString(MessageKeys.TimesRetreadedLbl);

    /// <summary>The parameter is the receiving site, its session and the document.</summary>
    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        var (site, session, document) = ((RetreadShop, IReceivingSession, ReceivingSessionDocument))parameter;
        ReceivingSite = site;
        PageTitle = LocalizationManager.GetString(MessageKeys.ReceivingDetail);
        DocumentTypeLabel = LocalizationManager.GetString(ReceivingSummaryViewModel.DocumentTypeKey(document.DocumentType));

        // Entry numbers come from the position in the whole session list before filtering to this
        // document, so they may skip. For example, scans for documents A, B, A give A the entries
        // 1 and 3.
        var scanned = session.GetScannedCasings()
            .Select((x, i) => (Casing: x.Item1, Document: x.Item2, Entry: i + 1))
            .Where(x => x.Document.Id == document.Id && x.Document.DocumentType == document.DocumentType)
            .ToList();
        // When the session returns no document, the one passed in is used, so only the scanned
        // group has content from this session.
        Document = await session.GetReceivingDocumentAsync(document.Id, document.DocumentType) ?? document;
        // Matching is by casing id, so a casing scanned here does not also appear as pending.
        var pending = Document.PendingCasings.Where(x => !scanned.Any(s => s.Casing.Id == x.Id)).ToList();

        _groups =
        [
            (MessageKeys.Scanned, Group(MessageKeys.Scanned, scanned.Select(x => Item(x.Casing, isScanned: true, x.Entry.ToString())))),
            (MessageKeys.NotScanned, Group(MessageKeys.NotScanned, (await session.AugmentCasingDataBatchAsync(pending)).Select(x => Item(x, isScanned: false)))),
            (MessageKeys.PreviouslyScanned, Group(MessageKeys.PreviouslyScanned, (await session.AugmentCasingDataBatchAsync(Document.Casings)).Select(x => Item(x, isScanned: false)))),
        ];
        // Counts the server's earlier receipts plus this session's scans, for example 4 received
        // before and 2 scanned gives 6.
        ReceivedCasings = Document.ReceivedCasings + scanned.Count;
        TotalCasings = Document.TotalCasings;
        ApplyFilter();
        return await base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private async Task SetFilterOptionAsync()
    {
        var choice = await NavigationService.ShowRadioSelectWithTitleAsync(
            FilterLabel, null!, _filterKey, [MessageKeys.All, .. _groups.Select(x => x.Key)]);
        if (choice != null)
        {
            _filterKey = choice;
            ApplyFilter();
        }
    }

    private void ApplyFilter()
    {
        SelectedFilterOption = LocalizationManager.GetString(_filterKey);
        // Empty groups are hidden even under "All", so the page lists only groups that have
        // casings.
        FilteredCasings = _groups.Where(x => x.Group.Count > 0 && (_filterKey == MessageKeys.All || x.Key == _filterKey)).Select(x => x.Group).ToList();
    }

    private GroupedReceivingCasing Group(string key, IEnumerable<ReceivingBarcodeListItemViewModel> items)
        => new(LocalizationManager.GetString(key), items);

    /// <summary>
    /// Every row is marked valid, and the entry number stays null for casings not scanned in this
    /// session.
    /// </summary>
    private static ReceivingBarcodeListItemViewModel Item(ReceivingSessionCasing casing, bool isScanned, string? entryNumber = null) => new()
    {
        Barcode = casing.Barcode!,
        Casing = casing,
        IsScanned = isScanned,
        IsValid = true,
        EntryNumber = entryNumber!,
    };
}
