/*
 * Builds the settings page for the current user. OnNavigatingTo works out which switches and shop
 * choices apply, reads every stored setting, and resolves the shop's label printer. SetTextsAsync
 * then fills all labels and the texts of the theme and copy method choices, and it runs again
 * after a language change so that the page follows the new language. Every command saves its
 * change for the user as it happens, mostly through the user settings service, and updates the
 * bound property. Logout asks the work order, receiving and delivery note services whether any
 * local work is pending before it warns. Theme and copy method items carry their index into the
 * Themes and CopyMethods arrays as their Id.
 */
using System.Net;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Media;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Search;
using Retread.Mobility.Labels.Models;
using Retread.Mobility.Labels.Services;

namespace Retread.Mobile.Mvvm.ViewModels.Settings;

/// <summary>
/// The user's settings, each saved for the user as it is changed: language, default plant and
/// store, theme, copy method and the scanner and delivery switches. A switch shows only where the
/// user can use it. Also: a new master-data download, a test label for the shop's label printer,
/// the legal pages and signing out.
/// </summary>
public partial class SettingsViewModel : BaseViewModel
{
    private readonly IUserSessionService _userSessionService;
    private readonly IUserSettingsService _userSettingsService;
    private readonly ISettingsService _settingsService;
    private readonly IMasterDataService _masterDataService;
    private readonly ILabelCreator _labelCreator;
    private readonly ILabelPrinter _labelPrinter;
    private readonly IWorkOrderService _workOrderService;
    private readonly IReceivingService _receivingService;
    private readonly ILoadTruckDeliveryNoteService _loadTruckDeliveryNoteService;
    /// <summary>
    /// Resolved once per navigation from the current shop. The test print uses it, and
    /// HasLabelPrinter mirrors whether it is set.
    /// </summary>
    private RetreadShopPrinter? _labelPrinterOfShop;

    [ObservableProperty] private string? _userFullName;
    [ObservableProperty] private string? _downloadMasterDataLabel;
    [ObservableProperty] private string? _lastSyncDateLabel;
    [ObservableProperty] private string? _lastSyncDate;
    [ObservableProperty] private string? _languageLabel;
    [ObservableProperty] private Language? _selectedLanguage;
    [ObservableProperty] private string? _defaultPlantLabel;
    [ObservableProperty] private RetreadShop? _selectedDefaultSite;
    [ObservableProperty] private bool _isDefaultSiteSettingVisible;
    [ObservableProperty] private string? _defaultStoreLabel;
    [ObservableProperty] private RetreadShop? _selectedDefaultStore;
    [ObservableProperty] private bool _isDefaultStoreSettingVisible;
    [ObservableProperty] private string? _themeLabel;
    [ObservableProperty] private ThemeItem? _selectedTheme;
    [ObservableProperty] private string? _copyMethodLabel;
    [ObservableProperty] private CopyMethodItem? _selectedCopyMethod;
    [ObservableProperty] private bool _isCopyMethodSettingVisible;
    [ObservableProperty] private string? _cameraBarcodeScannerLabel;
    [ObservableProperty] private bool _isCameraBarcodeScannerEnabled;
    [ObservableProperty] private bool _isCameraScannerAvailable;
    [ObservableProperty] private string? _rFIDLabel;
    [ObservableProperty] private bool _isRFIDEnabled;
    [ObservableProperty] private bool _isRFIDSettingVisible;
    [ObservableProperty] private string? _autoIncrementBarcodeLabel;
    [ObservableProperty] private bool _isAutoIncrementBarcodeEnabled;
    [ObservableProperty] private bool _isAutoIncrementBarcodeSettingVisible;
    [ObservableProperty] private string? _deliveryByClickLabel;
    [ObservableProperty] private bool _isDeliveryByClickEnabled;
    [ObservableProperty] private bool _isDeliveryByClickSettingVisible;
    [ObservableProperty] private string? _printLabelLabel;
    [ObservableProperty] private bool _hasLabelPrinter;
    [ObservableProperty] private string? _appVersionLabel;
    [ObservableProperty] private string? _termsAndConditionsLabel;
    [ObservableProperty] private string? _privacyPolicyLabel;
    [ObservableProperty] private string? _copyrightLabel;
    [ObservableProperty] private string? _logoutLabel;

    /// <summary>
    /// All services come in through the constructor and are kept for the commands and the pending
    /// work check.
    /// </summary>
    public SettingsViewModel(
        INavigationService navigationService,
        ILocalizationManager localizationManager,
        IUserSessionService userSessionService,
        IUserSettingsService userSettingsService,
        ISettingsService settingsService,
        IMasterDataService masterDataService,
        ILabelCreator labelCreator,
        ILabelPrinter labelPrinter,
        IWorkOrderService workOrderService,
        IReceivingService receivingService,
        ILoadTruckDeliveryNoteService loadTruckDeliveryNoteService)
        : base(navigationService, localizationManager)
    {
        _userSessionService = userSessionService;
        _userSettingsService = userSettingsService;
        _settingsService = settingsService;
        _masterDataService = masterDataService;
        _labelCreator = labelCreator;
        _labelPrinter = labelPrinter;
        _workOrderService = workOrderService;
        _receivingService = receivingService;
        _loadTruckDeliveryNoteService = loadTruckDeliveryNoteService;
    }

    /// <summary>
    /// Read from the current context on every use, so setting LanguageCode here changes the
    /// session's user object.
    /// </summary>
    private User User => _userSessionService.CurrentUserContext.User;

    /// <summary>
    /// The context's site, or else the user's default shop. When both are null, no label printer is
    /// looked up.
    /// </summary>
    private long? ShopId => _userSessionService.CurrentUserContext.SiteId ?? User.DefaultRetreadShopId;

    /// <summary>
    /// The theme and copy-method choices, in the order the radio popup offers them.
    /// </summary>
    private static readonly (Theme Theme, string Key)[] Themes =
        [(Theme.Auto, MessageKeys.ThemeAuto), (Theme.Light, MessageKeys.ThemeLight), (Theme.Dark, MessageKeys.ThemeDark)];

    /// <summary>
    /// The second array follows the Themes pattern: the order of the popup, with a message key per
    /// copy method.
    /// </summary>
    private static readonly (CopyMethodType CopyMethod, string Key)[] CopyMethods =
        [(CopyMethodType.Copy, MessageKeys.Copy), (CopyMethodType.CopyByScan, MessageKeys.CopyByScan)];

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        var userId = User.Id;
        // The trim keeps a missing first or last name from leaving a stray space.
        UserFullName = $"{User.FirstName} {User.LastName}".Trim();

        // Only shops whose Id is among the user's RetreadShopIds count.
        var shops = await _masterDataService.GetRetreadShopsAsync(x => User.RetreadShopIds.Contains(x.Id));
        // The default plant choice shows only when the user has at least one production facility,
        // and the default store only when the user has a point of sale.
        IsDefaultSiteSettingVisible = shops.Any(x => x.ShopTypeId == ShopTypeIds.ProductionFacility);
        IsDefaultStoreSettingVisible = shops.Any(x => x.ShopTypeId == ShopTypeIds.PoS);
        var defaultSite = await _userSettingsService.GetDefaultSiteSettingAsync(userId);
        var defaultStore = await _userSettingsService.GetDefaultStoreSettingAsync(userId);
        // Default site and store are stored as id strings and matched by the shop Id's string. An
        // empty stored value matches no shop.
        SelectedDefaultSite = shops.FirstOrDefault(x => x.Id.ToString() == defaultSite);
        SelectedDefaultStore = shops.FirstOrDefault(x => x.Id.ToString() == defaultStore);

        var languageCode = await _userSettingsService.GetLanguageSettingAsync(userId);
        // With no stored language, the session user's LanguageCode is used.
        languageCode = string.IsNullOrEmpty(languageCode) ? User.LanguageCode : languageCode;
        var languages = await _masterDataService.GetLanguagesAsync();
        // An exact locale match comes first, then a prefix match: "fr-CA" selects a language with
        // LocaleId "fr" when there is no "fr-CA".
        SelectedLanguage = languages.FirstOrDefault(x => x.LocaleId == languageCode)
            ?? languages.FirstOrDefault(x => languageCode?.StartsWith(x.LocaleId + "-") == true);

        // Each switch shows only with its permission. Copy method needs the Copy operation on
        // casings, and RFID and auto-increment barcode share the collection permission.
        IsCopyMethodSettingVisible = _userSessionService.UserHasAccess(MobilePermission.Collection.Casings.Feature, MobilePermission.Collection.Casings.Operations.Copy);
        // The camera scanner is offered only where MediaPicker can capture.
        IsCameraScannerAvailable = MediaPicker.Default.IsCaptureSupported;
        IsRFIDSettingVisible = _userSessionService.UserHasAccess(MobilePermission.Collection.Feature);
        IsAutoIncrementBarcodeSettingVisible = _userSessionService.UserHasAccess(MobilePermission.Collection.Feature);
        IsDeliveryByClickSettingVisible = _userSessionService.UserHasAccess(MobilePermission.Delivery.Feature);
        IsCameraBarcodeScannerEnabled = await _userSettingsService.GetCameraBarcodeScannerSettingAsync(userId);
        IsRFIDEnabled = await _userSettingsService.GetRFIDSettingAsync(userId);
        IsAutoIncrementBarcodeEnabled = await _userSettingsService.GetAutoIncrementBarcodeSettingAsync(userId);
        IsDeliveryByClickEnabled = await _userSettingsService.GetDeliveryByClickSettingAsync(userId);

        // With no shop, or a shop with no printers, there is no printer and the test label option
        // is hidden through HasLabelPrinter.
        _labelPrinterOfShop = ShopId is long shopId ? await GetLabelPrinterAsync(userId, shopId) : null;
        HasLabelPrinter = _labelPrinterOfShop != null;

        // The texts come last because SetTextsAsync also reads the theme and copy method settings
        // to build the selected items.
        await SetTextsAsync();
        return await base.OnNavigatingTo(parameter);
    }

    /// <summary>
    /// The labels and the texts of the current choices, in the user's language.
    /// </summary>
    private async Task SetTextsAsync()
    {
        PageTitle = Text(MessageKeys.Settings);
        DownloadMasterDataLabel = Text(MessageKeys.DownloadMasterData);
        LastSyncDateLabel = Text(MessageKeys.LastUpdated);
        // The last refresh is shown in local time, in the general "G" format, or as nothing when
        // there has been no refresh.
        LastSyncDate = (await _settingsService.GetLastMasterDataRefreshAsync())?.LocalDateTime.ToString("G");
        LanguageLabel = Text(MessageKeys.Language);
        DefaultPlantLabel = Text(MessageKeys.DefaultPlant);
        DefaultStoreLabel = Text(MessageKeys.DefaultStore);
        ThemeLabel = Text(MessageKeys.Theme);
        var theme = _userSettingsService.GetThemeSetting();
        // The index of the stored theme becomes the item's Id, which OpenThemeAsync uses to
        // preselect the current key.
        var themeIndex = Array.FindIndex(Themes, x => x.Theme == theme);
        SelectedTheme = new ThemeItem { Id = themeIndex, Theme = theme, Label = Text(Themes[themeIndex].Key) };
        CopyMethodLabel = Text(MessageKeys.CopyMethod);
        var copyMethod = await _userSettingsService.GetCopyMethodSettingAsync(User.Id);
        // The same for the copy method stored for the user.
        var copyMethodIndex = Array.FindIndex(CopyMethods, x => x.CopyMethod == copyMethod);
        SelectedCopyMethod = new CopyMethodItem { Id = copyMethodIndex, CopyMethod = copyMethod, Label = Text(CopyMethods[copyMethodIndex].Key) };
        CameraBarcodeScannerLabel = Text(MessageKeys.CameraBarcodeScanner);
        RFIDLabel = Text(MessageKeys.RFID);
        AutoIncrementBarcodeLabel = Text(MessageKeys.lblAutoIncrementBarcode);
        DeliveryByClickLabel = Text(MessageKeys.lblDeliveryByClick);
        PrintLabelLabel = Text(MessageKeys.lblPrintTestLabel);
        // The version string comes from the running app.
        AppVersionLabel = $"{Text(MessageKeys.AppVersion)} {AppInfo.Current.VersionString}";
        TermsAndConditionsLabel = Text(MessageKeys.TermsAndConditions);
        PrivacyPolicyLabel = Text(MessageKeys.PrivacyPolicy);
        CopyrightLabel = Text(MessageKeys.CopyrightYears);
        LogoutLabel = Text(MessageKeys.Logout);
    }

    private string Text(string key) => LocalizationManager.GetString(key);

    /// <summary>
    /// The shop's label printer: the user's default printer for the shop, else its first one.
    /// </summary>
    private async Task<RetreadShopPrinter?> GetLabelPrinterAsync(long userId, long shopId)
    {
        var printers = await _masterDataService.GetLabelPrintersForRetreadShopAsync(shopId);
        var defaultPrinterId = await _userSettingsService.GetDefaultPrinterSettingAsync(userId, shopId);
        // For example, a default id of 5 that none of the shop's printers has gives the first
        // printer, and a shop without printers gives null.
        return printers.FirstOrDefault(x => x.Id == defaultPrinterId) ?? printers.FirstOrDefault();
    }

    /// <summary>
    /// Pulls the master data again, showing each set as it comes; the last-sync date follows.
    /// </summary>
    [RelayCommand]
    private async Task DownloadMasterDataAsync()
    {
        NavigationService.ShowLoadingIndicator(Text(MessageKeys.Downloadingmasterdata));
        try
        {
            // The progress callback shows the set being loaded as "message (number/count)".
            await _masterDataService.RefreshMasterDataAsync(_userSessionService.CurrentUserContext,
                (message, number, count) => NavigationService.UpdateLoadingMessage($"{message} ({number}/{count})"));
        }
        catch (HttpRequestException)
        {
            // Only an HttpRequestException is caught. On that path the indicator is closed before
            // the error dialog, and the last sync date is left as it was.
            NavigationService.CloseLoadingIndicator();
            await NavigationService.ShowDialogAsync(Text(MessageKeys.MasterDataSyncErrorMsg), Text(MessageKeys.MasterDataSyncErrorTitle));
            return;
        }

        NavigationService.CloseLoadingIndicator();
        // After success, the stored refresh time is read again so that the new date shows.
        LastSyncDate = (await _settingsService.GetLastMasterDataRefreshAsync())?.LocalDateTime.ToString("G");
    }

    /// <summary>
    /// The language is chosen in the generic search; the app's texts change with it at once.
    /// </summary>
    [RelayCommand]
    private async Task OpenLanguageSearchAsync()
    {
        var languages = await _masterDataService.GetLanguagesAsync();
        // The generic search gets every language, with the current one marked as selected.
        var chosen = await NavigationService.PushModalAsync<BaseSearchViewModel, SearchParameter, BaseSearchListItemViewModel>(new SearchParameter
        {
            PageTitle = LanguageLabel,
            Items = languages.Select(x => new BaseSearchListItemViewModel
            {
                DisplayText = x.DisplayLocaleName,
                IsSelected = x.LocaleId == SelectedLanguage?.LocaleId,
                Item = x,
            }),
        });
        // A cancel, an item that is not a language, or the language already in use changes
        // nothing.
        if (chosen?.Item is not Language language || language.LocaleId == SelectedLanguage?.LocaleId)
            return;

        SelectedLanguage = language;
        // The session user's code is set too, so the fallback in OnNavigatingTo agrees with the
        // stored setting.
        User.LanguageCode = language.LocaleId;
        await _userSettingsService.SetLanguageSettingAsync(User.Id, language.LocaleId);
        // Translations are reloaded before SetTextsAsync, so the labels are read in the new
        // language.
        await LocalizationManager.InitializeTranslationsAsync(language.LocaleId, isLanguageChanged: true);
        await SetTextsAsync();
        await NavigationService.ShowDialogAsync(Text(MessageKeys.msgLanguageChangeNotification));
    }

    [RelayCommand]
    private async Task OpenDefaultSiteSelectAsync()
    {
        // A null result from the shop picker leaves the default as it was.
        if (await SelectShopAsync(ShopTypeIds.ProductionFacility) is { } shop)
        {
            SelectedDefaultSite = shop;
            // Stored as the shop Id's string, the form OnNavigatingTo compares against.
            await _userSettingsService.SetDefaultSiteSettingAsync(User.Id, shop.Id.ToString());
        }
    }

    [RelayCommand]
    private async Task ClearSiteAsync()
    {
        SelectedDefaultSite = null;
        // Clearing stores an empty string, which matches no shop on the next load.
        await _userSettingsService.SetDefaultSiteSettingAsync(User.Id, string.Empty);
    }

    [RelayCommand]
    private async Task OpenDefaultStoreSelectAsync()
    {
        if (await SelectShopAsync(ShopTypeIds.PoS) is { } shop)
        {
            SelectedDefaultStore = shop;
            await _userSettingsService.SetDefaultStoreSettingAsync(User.Id, shop.Id.ToString());
        }
    }

    [RelayCommand]
    private async Task ClearDefaultStoreAsync()
    {
        SelectedDefaultStore = null;
        await _userSettingsService.SetDefaultStoreSettingAsync(User.Id, string.Empty);
    }

    /// <summary>
    /// The shop type is handed to the site selection page, which returns the chosen shop.
    /// </summary>
    private Task<RetreadShop> SelectShopAsync(byte shopType)
        => NavigationService.PushModalAsync<SiteSelectionViewModel, byte?, RetreadShop>(shopType);

    [RelayCommand]
    private async Task OpenThemeAsync()
    {
        // The current theme's key is preselected through the item's Id. The returned key is mapped
        // back to its index, and -1 means no known choice was made.
        var key = await NavigationService.ShowRadioSelectWithTitleAsync(ThemeLabel!, null!, Themes[SelectedTheme!.Id].Key, [.. Themes.Select(x => x.Key)]);
        var index = Array.FindIndex(Themes, x => x.Key == key);
        if (index < 0)
            return;

        // The theme is saved and applied to the app at once, and then the shown item is rebuilt
        // with the new index.
        _userSettingsService.SetThemeSetting(Themes[index].Theme);
        ThemeHelper.UpdateUserAppTheme(Themes[index].Theme);
        SelectedTheme = new ThemeItem { Id = index, Theme = Themes[index].Theme, Label = Text(key) };
    }

    [RelayCommand]
    private async Task OpenCopyMethodAsync()
    {
        // The same flow for the copy method, which is saved for the user before the shown item
        // changes.
        var key = await NavigationService.ShowRadioSelectWithTitleAsync(CopyMethodLabel!, null!, CopyMethods[SelectedCopyMethod!.Id].Key, [.. CopyMethods.Select(x => x.Key)]);
        var index = Array.FindIndex(CopyMethods, x => x.Key == key);
        if (index < 0)
            return;

        await _userSettingsService.SetCopyMethodSettingAsync(User.Id, CopyMethods[index].CopyMethod);
        SelectedCopyMethod = new CopyMethodItem { Id = index, CopyMethod = CopyMethods[index].CopyMethod, Label = Text(key) };
    }

    /// <summary>
    /// Each switch hands its new state to its command, which keeps it for the user.
    /// </summary>
    [RelayCommand]
    private Task ToggleCameraBarcodeScannerEnabledAsync(bool isEnabled)
    {
        // The property is set before saving, so the switch shows the new state even while the save
        // runs.
        IsCameraBarcodeScannerEnabled = isEnabled;
        return _userSettingsService.SetCameraBarcodeScannerSettingAsync(User.Id, isEnabled);
    }

    [RelayCommand]
    private Task ToggleRFIDEnabledAsync(bool isEnabled)
    {
        IsRFIDEnabled = isEnabled;
        return _userSettingsService.SetRFIDSettingAsync(User.Id, isEnabled);
    }

    [RelayCommand]
    private Task ToggleIsAutoIncrementBarcodeEnabledAsync(bool isEnabled)
    {
        IsAutoIncrementBarcodeEnabled = isEnabled;
        return _userSettingsService.SetAutoIncrementBarcodeSettingAsync(User.Id, isEnabled);
    }

    [RelayCommand]
    private Task ToggleDeliveryByClickEnabledAsync(bool isEnabled)
    {
        IsDeliveryByClickEnabled = isEnabled;
        return _userSettingsService.SetDeliveryByClickSettingAsync(User.Id, isEnabled);
    }

    /// <summary>
    /// Sends the test label to the shop's printer. Its address setting is "address" or
    /// "address:port"; without a port the printer's default port is used.
    /// </summary>
    [RelayCommand]
    private async Task PrintLabelAsync()
    {
        if (_labelPrinterOfShop is null)
            return;

        // An address with a port gives that port. Without one, IPEndPoint.TryParse yields port 0,
        // which is sent as null so the printer's default port applies. A value that does not parse
        // is passed on unchanged as the address, without a port.
        var printer = IPEndPoint.TryParse(_labelPrinterOfShop.IPAddress ?? string.Empty, out var endPoint)
            ? new PrinterSettings { Address = endPoint.Address.ToString(), Port = endPoint.Port == 0 ? null : endPoint.Port }
            : new PrinterSettings { Address = _labelPrinterOfShop.IPAddress };

        NavigationService.ShowLoadingIndicator(Text(MessageKeys.PrintingLabel));
        // The test label is built with default LabelSettings.
        var result = await _labelPrinter.PrintLabelAsync(_labelCreator.CreateTestLabel(new LabelSettings()), printer);
        NavigationService.CloseLoadingIndicator();

        // Only a Success result counts as printed. Any other code shows the cannot print dialog.
        if (result == PrinterErrorCode.Success)
            await NavigationService.ShowToastAsync(Text(MessageKeys.LabelPrinted));
        else
            await NavigationService.ShowDialogAsync(Text(MessageKeys.CannotPrintLabel));
    }

    [RelayCommand]
    private Task OpenTermsAndConditionsAsync() => NavigationService.PushAsync<TermsAndConditionsViewModel>();

    [RelayCommand]
    private Task OpenPrivacyPolicyAsync() => NavigationService.PushAsync<PrivacyPolicyViewModel>();

    /// <summary>
    /// Signs out once the user confirms, warned first when work on the device has not reached the
    /// server, and goes back to the sign-in page.
    /// </summary>
    [RelayCommand]
    private async Task LogoutAsync()
    {
        // Pending local work replaces the plain confirmation with the warning. Cancelling keeps
        // the user signed in.
        var message = await HasPendingWorkAsync() ? MessageKeys.PendingWorkLogoutWarning : MessageKeys.LogoutConfirmation;
        if (!await NavigationService.ShowConfirmationAsync(Text(message), Text(MessageKeys.Logout), Text(MessageKeys.Logout), Text(MessageKeys.lblCancel)))
            return;

        // The session ends before the root page changes to sign-in.
        await _userSessionService.LogoutAsync();
        await NavigationService.ChangeRootAsync<LoginViewModel>();
    }

    /// <summary>
    /// Work kept on the device that the server does not have yet. Each module that keeps such work
    /// adds its check here as it joins:
    /// </summary>
    private async Task<bool> HasPendingWorkAsync()
        => await _workOrderService.GetLocalWorkOrdersCountAsync() > 0
            || await _receivingService.HasLocalReceivingSessionCasingsAsync()
            || await _loadTruckDeliveryNoteService.GetLocalLoadTruckDeliveryNoteCountAsync() > 0;
}
