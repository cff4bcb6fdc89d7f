/*
 * Runs the tire inquiry list. Each barcode, scanned or typed, becomes a row marked as processing,
 * is looked up through the tire inquiry service, and is then filled in with its casing, found flag
 * and message. On navigation it chooses the shop's label printer, which the detail screen reads
 * through this object. The action sheet offers e-mailing and printing the report only once a
 * casing is found, clearing only when rows exist, and manual entry always. The report and the
 * e-mail both use the distinct ids of the casings found.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Storage;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.TireInquiry;

/// <summary>
/// The tire inquiry: each barcode scanned (or typed) is looked up on the server and listed with its
/// casing's status. A casing opens its details; the report of the casings found can be e-mailed
/// or printed. The shop's label printer, when it has one, prints the casings' labels.
/// </summary>
public partial class ScannedBarcodeListViewModel : BaseViewModel
{
    private readonly ITireInquiryService _tireInquiryService;
    private readonly IMasterDataService _masterDataService;
    private readonly IUserSessionService _userSessionService;
    private readonly IUserSettingsService _userSettingsService;
    private readonly IPrintService _printService;

    [ObservableProperty]
    private bool _enableBarcodeScanning = true;

    [ObservableProperty]
    private bool _hasLabelPrinter;

    public ScannedBarcodeListViewModel(
        INavigationService navigationService,
        ILocalizationManager localizationManager,
        ITireInquiryService tireInquiryService,
        IMasterDataService masterDataService,
        IUserSessionService userSessionService,
        IUserSettingsService userSettingsService,
        IPrintService printService)
        : base(navigationService, localizationManager)
    {
        _tireInquiryService = tireInquiryService;
        _masterDataService = masterDataService;
        _userSessionService = userSessionService;
        _userSettingsService = userSettingsService;
        _printService = printService;
        PageTitle = localizationManager.GetString(MessageKeys.TireInquiry);
    }

    public string TotalScannedLabel => LocalizationManager.GetString(MessageKeys.TotalScanned);
    public string ScanToStartLabel => LocalizationManager.GetString(MessageKeys.ScanToStart);

    /// <summary>
    /// Rows are kept in entry order, and each row's `EntryNumber` comes from the count at the
    /// moment it is added.
    /// </summary>
    public ObservableRangeCollection<ScannedBarcodeListItemViewModel> ScannedBarcodes { get; } = [];

    /// <summary>The label printer of the user's shop: the user's default one there, else its first.</summary>
    public RetreadShopPrinter? LabelPrinter { get; private set; }

    /// <summary>The casings found, each once.</summary>
    private List<long> CasingIds => ScannedBarcodes.Where(x => x.IsValid).Select(x => x.Casing!.Id).Distinct().ToList();

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        var context = _userSessionService.CurrentUserContext;
        // The shop is the session's site, otherwise the user's default shop. A saved default
        // printer that is not in the shop's list falls back to the first printer, and an empty
        // list gives null. With no shop at all, `LabelPrinter` is left as it was.
        if ((context.SiteId ?? context.User.DefaultRetreadShopId) is long shopId)
        {
            var printers = await _masterDataService.GetLabelPrintersForRetreadShopAsync(shopId);
            var defaultPrinterId = await _userSettingsService.GetDefaultPrinterSettingAsync(context.User.Id, shopId);
            LabelPrinter = printers.FirstOrDefault(x => x.Id == defaultPrinterId) ?? printers.FirstOrDefault();
        }

        // Recomputed on every navigation, so the flag follows the current `LabelPrinter`.
        HasLabelPrinter = LabelPrinter != null;
        return await base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private async Task BarcodeScannedAsync(string barcode)
    {
        // Null, empty or whitespace input adds no row.
        if (string.IsNullOrWhiteSpace(barcode))
            return;

        // The row is added before the lookup so it appears at once. Numbering is count + 1, so it
        // restarts at 1 after a clear, and a repeated barcode gets its own row.
        var item = new ScannedBarcodeListItemViewModel { Barcode = barcode.Trim(), EntryNumber = ScannedBarcodes.Count + 1, IsProcessing = true };
        ScannedBarcodes.Add(item);
        // The result is written into the same row object after the await, which updates whatever
        // view shows that row.
        var result = await _tireInquiryService.LookupBarcodeAsync(item.Barcode);
        item.Casing = result.Casing;
        item.IsValid = result.IsFound;
        item.StatusMessage = result.Message;
        item.IsProcessing = false;
    }

    /// <summary>A casing found opens its details; a barcode without one tells why.</summary>
    [RelayCommand]
    private async Task ShowItemErrorAsync(ScannedBarcodeListItemViewModel item)
    {
        // Taps on a row that is still being looked up are ignored, so the detail screen never
        // opens before its casing is known.
        if (item.IsProcessing)
            return;

        // The (list, row) tuple is the exact shape that `BarcodeDetailsViewModel.OnNavigatingTo`
        // casts its parameter to.
        if (item.IsValid)
            await NavigationService.PushAsync<BarcodeDetailsViewModel, (ScannedBarcodeListViewModel, ScannedBarcodeListItemViewModel)>((this, item));
        else
            await NavigationService.ShowDialogAsync(item.StatusMessage!, item.Barcode!);
    }

    [RelayCommand]
    private async Task ShowPageActionsAsync()
    {
        // `CasingIds` is rebuilt on each read. For example, three rows with two of them found for
        // the same casing give one id, so the sheet shows e-mail, print report, clear and manual
        // entry.
        var actions = CasingIds.Count > 0 ? [MessageKeys.EmailTireInquiry, MessageKeys.PrintReport] : new List<string>();
        if (ScannedBarcodes.Count > 0)
            actions.Add(MessageKeys.ClearList);
        actions.Add(MessageKeys.ManuallyEnterBarcode);

        var action = await NavigationService.ShowActionSheetAsync(LocalizationManager.GetString(MessageKeys.TireInquiry), [.. actions]);
        if (action == MessageKeys.EmailTireInquiry)
            await NavigationService.PushAsync<TireInquiryEmailViewModel, List<long>>(CasingIds);
        else if (action == MessageKeys.PrintReport)
            await PrintReportAsync();
        else if (action == MessageKeys.ClearList && await NavigationService.ShowConfirmationAsync(
            LocalizationManager.GetString(MessageKeys.ScannedTiresWillBeCleared),
            LocalizationManager.GetString(MessageKeys.Warning),
            LocalizationManager.GetString(MessageKeys.ClearList),
            LocalizationManager.GetString(MessageKeys.lblCancel)))
            ScannedBarcodes.Clear();
        else if (action == MessageKeys.ManuallyEnterBarcode)
            await BarcodeScannedAsync(await NavigationService.ShowEnterBarcodeDialogAsync(LocalizationManager.GetString(MessageKeys.EnterBarcode)));
    }

    /// <summary>The server's report of the casings found, printed through the print service.</summary>
    private async Task PrintReportAsync()
    {
        NavigationService.ShowLoadingIndicator(LocalizationManager.GetString(MessageKeys.Processing));
        // A null result means no report could be made, and the user sees the generic error dialog
        // instead.
        var pdf = await _tireInquiryService.GenerateReportPDFAsync(CasingIds);
        NavigationService.CloseLoadingIndicator();
        if (pdf == null)
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.UnexpectedError));
            return;
        }

        // The file name is fixed, so each print overwrites the previous report in the cache
        // directory before it is handed to the print service.
        var path = Path.Combine(FileSystem.CacheDirectory, $"{MessageKeys.TireInquiryReport}.pdf");
        await File.WriteAllBytesAsync(path, pdf);
        await _printService.PrintPdfAsync(path);
    }
}
