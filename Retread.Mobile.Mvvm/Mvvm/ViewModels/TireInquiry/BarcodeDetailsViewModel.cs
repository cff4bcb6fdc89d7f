/*
 * Backs the detail screen for one casing chosen from the tire inquiry list. On navigation it takes
 * the list and the row as a tuple, reads the user's RFID setting, and looks up the casing's
 * account and location to show the account and its scrapping rule. Its action sheet can build a
 * label from the casing and send it to the list's label printer. It can also ask the server to
 * return the casing to inventory and put the updated casing into the row, which the list shares.
 */
using System.Net;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Search;
using Retread.Mobility.Labels.Models;
using Retread.Mobility.Labels.Services;

namespace Retread.Mobile.Mvvm.ViewModels.TireInquiry;

/// <summary>
/// The details of one casing that the tire inquiry found. Its actions print the casing's label to
/// the shop's label printer and return the casing to inventory (the server says whether it may).
/// </summary>
public partial class BarcodeDetailsViewModel : BaseViewModel
{
    private readonly ITireInquiryService _tireInquiryService;
    private readonly IAccountService _accountService;
    private readonly IUserSessionService _userSessionService;
    private readonly IUserSettingsService _userSettingsService;
    private readonly ILabelCreator _labelCreator;
    private readonly ILabelPrinter _labelPrinter;

    /// <summary>
    /// The list is kept so that printing can reach its chosen `LabelPrinter`.
    /// </summary>
    [ObservableProperty]
    private ScannedBarcodeListViewModel? _listViewModel;

    /// <summary>
    /// This is the same row object the list holds, so replacing its `Casing` updates both screens.
    /// </summary>
    [ObservableProperty]
    private ScannedBarcodeListItemViewModel? _barcodeViewModel;

    /// <summary>
    /// Setting the account also raises a change for `AccountVisible`.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(AccountVisible))]
    private AccountSearchListItemViewModel? _selectedAccount;

    [ObservableProperty]
    private bool _isRfidVisible;

    /// <summary>
    /// Derived from the casing's item code on navigation and copied into the printed label.
    /// </summary>
    [ObservableProperty]
    private bool _isRepairOnly;

    [ObservableProperty]
    private string? _scrappingRule;

    public BarcodeDetailsViewModel(
        INavigationService navigationService,
        ILocalizationManager localizationManager,
        ITireInquiryService tireInquiryService,
        IAccountService accountService,
        IUserSessionService userSessionService,
        IUserSettingsService userSettingsService,
        ILabelCreator labelCreator,
        ILabelPrinter labelPrinter)
        : base(navigationService, localizationManager)
    {
        _tireInquiryService = tireInquiryService;
        _accountService = accountService;
        _userSessionService = userSessionService;
        _userSettingsService = userSettingsService;
        _labelCreator = labelCreator;
        _labelPrinter = labelPrinter;
        PageTitle = localizationManager.GetString(MessageKeys.CasingDetails);
    }

    public bool AccountVisible => SelectedAccount != null;

    /// <summary>
    /// Each label is looked up through `Text` every time it is read.
    /// </summary>
    public string WorkOrderLabel => Text(MessageKeys.WorkOrder);
    public string LineNumberLabel => Text(MessageKeys.LineNumber);
    public string BarcodeLabel => Text(MessageKeys.Barcode);
    public string RfidLabel => Text(MessageKeys.RFID);
    public string RetreadShopLabel => Text(MessageKeys.RetreadShop);
    public string BillingShopLabel => Text(MessageKeys.lblBillingShop);
    public string AccountLabel => Text(MessageKeys.Account);
    public string LocalLabel => Text(MessageKeys.Local);
    public string ItemCodeLabel => Text(MessageKeys.Itemcode);
    public string UseAsIsLabel => Text(MessageKeys.UseAsIs);
    public string YesLabel => Text(MessageKeys.Yes);
    public string NoLabel => Text(MessageKeys.No);
    public string StatusLabel => Text(MessageKeys.Status);
    public string ScrappingRuleLabel => Text(MessageKeys.NRTRule);
    public string NrtReasonLabel => Text(MessageKeys.NRTReason);
    public string DotAgeLabel => Text(MessageKeys.DOTAge);
    public string TireSizeLabel => Text(MessageKeys.TireSize);
    public string TireBrandLabel => Text(MessageKeys.Brand);
    public string TirePatternLabel => Text(MessageKeys.Series);
    public string TreadLabel => Text(MessageKeys.Tread);
    public string TimesRetreadedLabel => Text(MessageKeys.TimesRetreadedLbl);
    public string VehicleNumberLabel => Text(MessageKeys.VehicleNumber);
    public string TireTagLabel => Text(MessageKeys.TireTag);
    public string CasingGradeLabel => Text(MessageKeys.Grade);
    public string DateCollectedLabel => Text(MessageKeys.DateCollected);
    public string RequestedByLabel => Text(MessageKeys.RequestedBy);

    /// <summary>Takes the inquiry's list and the row of the casing.</summary>
    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        (ListViewModel, BarcodeViewModel) = ((ScannedBarcodeListViewModel, ScannedBarcodeListItemViewModel))parameter;
        // The list opens this screen only for rows marked valid, and the `!` asserts that such a
        // row carries a casing.
        var casing = BarcodeViewModel.Casing!;
        // The RFID row is shown according to the signed-in user's own setting.
        IsRfidVisible = await _userSettingsService.GetRFIDSettingAsync(_userSessionService.CurrentUserContext.User.Id);
        IsRepairOnly = casing.ItemCodeId == ItemCodeIds.RepairOnly;

        // The location and the account are each fetched only when the casing has the matching id;
        // otherwise they stay null.
        var location = casing.AccountLocationId is { } locationId ? await _accountService.GetLocationByIdAsync(locationId) : null;
        var account = casing.AccountId is { } accountId ? await _accountService.GetAccountByIdAsync(accountId) : null;
        // An account row is built only when an account was found, with the localized "cash" and
        // "local" texts passed to it.
        if (account != null)
            SelectedAccount = new AccountSearchListItemViewModel(new AccountLocationSearchItem { Account = account, Location = location! }, Text(MessageKeys.Cash), LocalLabel);

        // A location's rule takes precedence over the account's. The number is cast to
        // `ScrappingRuleIds` and the enum member's name is used as the localization key. With
        // neither rule, `ScrappingRule` is null.
        ScrappingRule = (location?.ScrappingRuleId ?? account?.ScrappingRuleId) is { } rule ? Text(((ScrappingRuleIds)rule).ToString()) : null;
        return await base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private async Task ShowPageActionsAsync()
    {
        // The chosen item comes back as the key that was passed, so it is compared with the same
        // keys; any other result, such as dismissing the sheet, does nothing.
        var action = await NavigationService.ShowActionSheetAsync(PageTitle, MessageKeys.PrintLabel, MessageKeys.MoveToStock);
        if (action == MessageKeys.PrintLabel)
            await PrintLabelAsync();
        else if (action == MessageKeys.MoveToStock)
            await ReturnToInventoryAsync();
    }

    /// <summary>The casing's label to the shop's printer, whose address is "address" or "address:port".</summary>
    private async Task PrintLabelAsync()
    {
        var casing = BarcodeViewModel!.Casing!;
        var address = ListViewModel!.LabelPrinter!.IPAddress ?? string.Empty;
        var printer = IPEndPoint.TryParse(address, out var endPoint)
            ? new PrinterSettings { Address = endPoint.Address.ToString(), Port = endPoint.Port == 0 ? null : endPoint.Port }
            : new PrinterSettings { Address = address };
        // Numeric work order and line numbers become strings. The reject flag drives the NRT
        // print, and default label settings are used.
        var label = _labelCreator.CreateLabel(new CasingDetail
        {
            BarcodeNumber = casing.Barcode,
            ShopName = casing.RetreadShop,
            ShopNumber = casing.ShopNumber,
            AccountLocation = casing.AccountLocation,
            WorkOrderNumber = casing.WorkOrderNumber?.ToString(),
            LineNumber = casing.LineNumber?.ToString(),
            ItemCode = casing.ItemCode,
            VehicleNumber = casing.VehicleNumber,
            CasingBrandSize = casing.TireSize,
            CasingBrandName = casing.TireBrand,
            CasingBrandPattern = casing.TireSeries,
            DOT = casing.DotAge,
            TimesCapped = casing.Life,
            CasingGrade = casing.Grade,
            Tag = casing.TireTag,
            TreadAppliedPattern = casing.RetreadPatternWidth,
            CasingStatusName = casing.Status,
            ScrapReason = casing.RejectCause,
            PrintNRT = casing.IsRejected,
            IsRepairOnly = IsRepairOnly,
            IsUseAsIs = casing.IsUseAsIs,
        }, new LabelSettings());

        // The loading indicator covers only the print call. Only `PrinterErrorCode.Success` counts
        // as printed, and any other code shows the can't-print dialog.
        NavigationService.ShowLoadingIndicator(Text(MessageKeys.PrintingLabel));
        var result = await _labelPrinter.PrintLabelAsync(label, printer);
        NavigationService.CloseLoadingIndicator();
        if (result == PrinterErrorCode.Success)
            await NavigationService.ShowToastAsync(Text(MessageKeys.LabelPrinted), ToastDuration.Short);
        else
            await NavigationService.ShowDialogAsync(Text(MessageKeys.CannotPrintLabel));
    }

    /// <summary>The casing as the server has it in stock now, in this screen and in the list.</summary>
    private async Task ReturnToInventoryAsync()
    {
        NavigationService.ShowLoadingIndicator(Text(MessageKeys.Processing));
        // The server answers with the casing as it now stands, or null when the move fails.
        var casing = await _tireInquiryService.ReturnToInventoryAsync(BarcodeViewModel!.Casing!.Id);
        NavigationService.CloseLoadingIndicator();
        if (casing == null)
            await NavigationService.ShowDialogAsync(Text(MessageKeys.MovetoStockFailed));
        else
            BarcodeViewModel.Casing = casing;
    }

    /// <summary>
    /// Shorthand for a localized string by key.
    /// </summary>
    private string Text(string key) => LocalizationManager.GetString(key);
}
