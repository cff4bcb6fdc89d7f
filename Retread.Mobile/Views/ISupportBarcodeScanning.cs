/*
 * Lets a view expose whether scanning is enabled, the scanned value and a scan command.
 */
using System.Windows.Input;

namespace Retread.Mobile.Views;

public interface ISupportBarcodeScanning
{
    bool EnableBarcodeScan { get; }
    string? ScannedBarcode { get; set; }
    ICommand? BarcodeScanCommand { get; }
}
