/*
 * Shows and keeps one user's label printer settings for one shop. OnNavigatingTo takes the shop
 * from the parameter, loads its label printers, and reads the auto-print flag and default printer
 * id stored under the user and that shop. Both commands write straight back under the same user
 * and shop. The summary page's label printing reads those same two settings.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;

/// <summary>
/// The user's label printer and auto-print choice for the shop given, kept as user settings.
/// </summary>
public partial class ServiceCheckpointPrinterSettingsViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IMasterDataService masterDataService,
    IUserSessionService userSessionService,
    IUserSettingsService userSettingsService) : BaseViewModel(navigationService, localizationManager)
{
    private RetreadShop _shop = new();
    private List<RetreadShopPrinter> _printers = [];

    [ObservableProperty] private string? _printerSettingsLabel;
    [ObservableProperty] private string? _autoPrintLabel;
    [ObservableProperty] private string? _selectPrinterLabel;
    [ObservableProperty] private bool _isAutoPrintEnabled;
    [ObservableProperty] private RetreadShopPrinter? _selectedPrinter;

    private long UserId => userSessionService.CurrentUserContext.User.Id;

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        PageTitle = LocalizationManager.GetString(MessageKeys.PrinterSettings);
        // The heading carries the shop's UniqueName, and is blank after the colon when the
        // parameter is not a shop.
        PrinterSettingsLabel = $"{LocalizationManager.GetString(MessageKeys.PrinterSettings)}: {(parameter as RetreadShop)?.UniqueName}";
        AutoPrintLabel = LocalizationManager.GetString(MessageKeys.AutoPrint);
        SelectPrinterLabel = LocalizationManager.GetString(MessageKeys.SelectPrinter);
        // A parameter that is not a shop keeps the empty default shop, so printers and settings
        // are read for its Id.
        _shop = parameter as RetreadShop ?? _shop;
        _printers = await masterDataService.GetLabelPrintersForRetreadShopAsync(_shop.Id);
        IsAutoPrintEnabled = await userSettingsService.GetAutoPrintSettingAsync(UserId, _shop.Id);
        var printerId = await userSettingsService.GetDefaultPrinterSettingAsync(UserId, _shop.Id);
        // A stored printer id that matches none of the shop's printers shows no selection.
        SelectedPrinter = _printers.FirstOrDefault(x => x.Id == printerId);

        return await base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private Task ToggleAutoPrintAsync() => userSettingsService.SetAutoPrintSettingAsync(UserId, _shop.Id, IsAutoPrintEnabled);

    [RelayCommand]
    private async Task OpenSelectPrinterAsync()
    {
        // With no printers configured, the user is told to contact an administrator instead of
        // seeing an empty list.
        if (_printers.Count == 0)
        {
            await NavigationService.ShowDialogAsync(
                LocalizationManager.GetString(MessageKeys.ContactAdminToConfigurePrinters),
                LocalizationManager.GetString(MessageKeys.NoLabelPrintersAvailable));
            return;
        }

        var name = await NavigationService.ShowRadioSelectWithTitleAsync(
            SelectPrinterLabel!, null!, SelectedPrinter?.Name!, [.. _printers.Select(x => x.Name)]);
        // A returned name matching no printer, for example after a cancel, changes nothing. A
        // match is shown and stored as the default at once.
        if (_printers.FirstOrDefault(x => x.Name == name) is { } printer)
        {
            SelectedPrinter = printer;
            await userSettingsService.SetDefaultPrinterSettingAsync(UserId, _shop.Id, printer.Id);
        }
    }
}
