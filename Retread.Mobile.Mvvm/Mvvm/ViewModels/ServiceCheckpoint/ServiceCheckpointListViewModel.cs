/*
 * Starts the checkpoint. OnNavigatingTo picks the shop, and BarcodeScannedAsync looks a barcode up
 * for that shop. After any duplicate choice, it pushes the summary page with the augmented casing,
 * that casing's services and the shop. Manual entry from the page options runs through the same
 * lookup, and the printer settings open for the selected shop. Scanning is switched off while a
 * lookup runs and switched back on in a finally block, so it returns even when the lookup or a
 * page throws.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;

/// <summary>
/// The service checkpoint's start: a casing scanned (or typed) at the selected shop is looked up on
/// the server; a barcode held by several casings asks which one, and the casing's summary opens.
/// </summary>
public partial class ServiceCheckpointListViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IServiceCheckpointService serviceCheckpointService,
    IMasterDataService masterDataService,
    IUserSessionService userSessionService) : BaseViewModel(navigationService, localizationManager)
{
    [ObservableProperty]
    private bool _enableBarcodeScanning;

    [ObservableProperty]
    private RetreadShop? _selectedShop;

    [ObservableProperty]
    private string? _scanToStartLabel;

    /// <summary>
    /// A shop given by the caller is used; otherwise the user's current site, else the first of
    /// the user's shops.
    /// </summary>
    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        PageTitle = LocalizationManager.GetString(MessageKeys.ServiceCheckpoint);
        ScanToStartLabel = LocalizationManager.GetString(MessageKeys.ScanToStart);
        var context = userSessionService.CurrentUserContext;
        // Only shops whose Id is among the user's RetreadShopIds are candidates.
        var shops = await masterDataService.GetRetreadShopsAsync(x => context.User.RetreadShopIds.Contains(x.Id));
        // For example, with no shop passed and a SiteId matching none of those shops, the first
        // shop is taken. With no shops at all it is null, and scans are then ignored.
        SelectedShop = parameter as RetreadShop ?? shops.FirstOrDefault(x => x.Id == context.SiteId) ?? shops.FirstOrDefault();
        EnableBarcodeScanning = true;

        return await base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private async Task ShowPageOptionsAsync()
    {
        // The returned value is compared with the message keys themselves.
        var action = await NavigationService.ShowActionSheetAsync(
            LocalizationManager.GetString(MessageKeys.ChooseAnAction),
            MessageKeys.ManuallyEnterBarcode,
            MessageKeys.PrinterSettings);

        if (action == MessageKeys.ManuallyEnterBarcode)
        {
            var barcode = await NavigationService.ShowEnterBarcodeDialogAsync();
            // A blank entry or a cancelled dialog does nothing.
            if (!string.IsNullOrWhiteSpace(barcode))
                await BarcodeScannedAsync(barcode);
        }
        else if (action == MessageKeys.PrinterSettings && SelectedShop is not null)
        {
            await NavigationService.PushAsync<ServiceCheckpointPrinterSettingsViewModel, RetreadShop>(SelectedShop);
        }
    }

    [RelayCommand]
    private async Task BarcodeScannedAsync(string barcode)
    {
        // Blank barcodes, or no shop, are ignored before scanning is switched off.
        if (string.IsNullOrWhiteSpace(barcode) || SelectedShop is null)
            return;

        // Scanning is turned off so that no second scan starts a lookup while this one is open.
        EnableBarcodeScanning = false;
        try
        {
            var response = await serviceCheckpointService.LookupBarcodeAsync(barcode.Trim(), SelectedShop.Id);
            var result = response.Data;
            var casing = result?.Casing;
            // Duplicates are checked before the error case: when any exist, the user picks among
            // augmented copies, and the pick is mapped back by CasingId to the plain casing. A
            // cancelled pick leaves casing null, and the method returns quietly below.
            if (result?.DuplicateCasings.Count > 0)
            {
                var duplicates = new List<ServiceCheckpointCasing>();
                foreach (var duplicate in result.DuplicateCasings)
                    duplicates.Add(await serviceCheckpointService.AugmentCasing(duplicate));

                var picked = await NavigationService.PushModalAsync<ServiceCheckpointDuplicateBarcodeViewModel, List<ServiceCheckpointCasing>, ServiceCheckpointDuplicateBarcodeItemViewModel>(duplicates);
                casing = result.DuplicateCasings.FirstOrDefault(x => x.Id == picked?.CasingId);
            }
            else if (!response.IsSuccess || casing is null)
            {
                // The message is the error key, or not found, followed by the barcode as it was
                // entered.
                await NavigationService.ShowDialogAsync(
                    $"{LocalizationManager.GetString(response.ErrorMessage ?? MessageKeys.BarcodeNotFoundMessage)}\n{LocalizationManager.GetString(MessageKeys.Barcode)}: {barcode}",
                    LocalizationManager.GetString(MessageKeys.InvalidBarcode));
                return;
            }

            if (casing is null)
                return;

            // The result holds services for every casing it returned, so only those of the chosen
            // casing's Id go to the summary.
            await NavigationService.PushAsync<ServiceCheckpointSummaryViewModel, (ServiceCheckpointCasing, List<CasingService>, RetreadShop)>((
                await serviceCheckpointService.AugmentCasing(casing),
                result!.CasingServices.Where(x => x.CasingId == casing.Id).ToList(),
                SelectedShop));
        }
        finally
        {
            EnableBarcodeScanning = true;
        }
    }
}
