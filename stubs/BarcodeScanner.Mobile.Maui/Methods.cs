// Stand-in for BarcodeScanner.Mobile.Maui: the formats the scanner decodes, and its registration.
using Microsoft.Maui.Handlers;

namespace BarcodeScanner.Mobile;

[Flags]
public enum BarcodeFormats
{
    Code128 = 1,
    Code39 = 2,
    Ean13 = 4,
    Itf = 8,
    Upca = 16,
    Upce = 32
}

public static class Methods
{
    /// <summary>
    /// Every format until the app narrows them.
    /// </summary>
    public static BarcodeFormats SupportedFormats { get; private set; } =
        BarcodeFormats.Code128 | BarcodeFormats.Code39 | BarcodeFormats.Ean13 | BarcodeFormats.Itf | BarcodeFormats.Upca | BarcodeFormats.Upce;

    public static void SetSupportBarcodeFormat(BarcodeFormats formats) => SupportedFormats = formats;
}

public static class AppHostBuilderExtensions
{
    public static IMauiHandlersCollection AddBarcodeScannerHandler(this IMauiHandlersCollection handlers) =>
        handlers.AddHandler<CameraView, CameraViewHandler>();
}

/// <summary>
/// The camera view's handler. The Device's camera is its `camera CODE` command, so the platform view
/// is an empty object.
/// </summary>
public class CameraViewHandler() : ViewHandler<CameraView, object>(ViewMapper)
{
    protected override object CreatePlatformView() => new();
}
