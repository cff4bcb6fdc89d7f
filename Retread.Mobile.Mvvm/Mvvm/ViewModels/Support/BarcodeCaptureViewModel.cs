using BarcodeScanner.Mobile;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.Support;

/// <summary>
/// Reads one barcode with the camera and closes, returning it to whoever opened the page modally.
/// </summary>
public partial class BarcodeCaptureViewModel : BaseViewModel
{
    [ObservableProperty]
    private bool _barcodeDetectionEnabled = true;

    public BarcodeCaptureViewModel(INavigationService navigationService, ILocalizationManager localizationManager)
        : base(navigationService, localizationManager)
    {
    }

    /// <summary>
    /// The first barcode read wins: detection stops before the page closes, so a second read of
    /// the same frame cannot close it twice.
    /// </summary>
    [RelayCommand]
    private async Task BarcodeDetected(OnDetectedEventArgs args)
    {
        var barcode = args?.BarcodeResults.FirstOrDefault()?.DisplayValue;
        if (!BarcodeDetectionEnabled || string.IsNullOrEmpty(barcode))
            return;

        BarcodeDetectionEnabled = false;
        await NavigationService.PopModalAsync(barcode);
    }
}
