// Stand-in for BarcodeScanner.Mobile.Maui: the camera view that reports the barcodes it reads.
using System.Windows.Input;

namespace BarcodeScanner.Mobile;

public class CameraView : View
{
    public static readonly BindableProperty VibrationOnDetectedProperty =
        BindableProperty.Create(nameof(VibrationOnDetected), typeof(bool), typeof(CameraView), true);

    public static readonly BindableProperty TorchOnProperty =
        BindableProperty.Create(nameof(TorchOn), typeof(bool), typeof(CameraView), false);

    public static readonly BindableProperty ScanIntervalProperty =
        BindableProperty.Create(nameof(ScanInterval), typeof(int), typeof(CameraView), 500);

    public static readonly BindableProperty IsScanningProperty =
        BindableProperty.Create(nameof(IsScanning), typeof(bool), typeof(CameraView), true, BindingMode.TwoWay);

    public static readonly BindableProperty CameraEnabledProperty =
        BindableProperty.Create(nameof(CameraEnabled), typeof(bool), typeof(CameraView), true, BindingMode.TwoWay);

    public static readonly BindableProperty OnDetectedCommandProperty =
        BindableProperty.Create(nameof(OnDetectedCommand), typeof(ICommand), typeof(CameraView));

    /// <summary>
    /// Raised with the barcodes of a frame in which at least one barcode was read.
    /// </summary>
    public event EventHandler<OnDetectedEventArgs>? OnDetected;

    public bool VibrationOnDetected
    {
        get => (bool)GetValue(VibrationOnDetectedProperty);
        set => SetValue(VibrationOnDetectedProperty, value);
    }

    public bool TorchOn
    {
        get => (bool)GetValue(TorchOnProperty);
        set => SetValue(TorchOnProperty, value);
    }

    /// <summary>
    /// The milliseconds between two frames that are searched for barcodes.
    /// </summary>
    public int ScanInterval
    {
        get => (int)GetValue(ScanIntervalProperty);
        set => SetValue(ScanIntervalProperty, value);
    }

    public bool IsScanning
    {
        get => (bool)GetValue(IsScanningProperty);
        set => SetValue(IsScanningProperty, value);
    }

    public bool CameraEnabled
    {
        get => (bool)GetValue(CameraEnabledProperty);
        set => SetValue(CameraEnabledProperty, value);
    }

    /// <summary>
    /// Runs with the OnDetectedEventArgs of each detection.
    /// </summary>
    public ICommand? OnDetectedCommand
    {
        get => (ICommand?)GetValue(OnDetectedCommandProperty);
        set => SetValue(OnDetectedCommandProperty, value);
    }

    /// <summary>
    /// The camera has read these barcodes in a frame. Only the formats set through
    /// Methods.SetSupportBarcodeFormat count, and nothing is reported while the camera is off or
    /// not scanning. Returns whether a detection was reported.
    /// </summary>
    public bool Detect(params BarcodeResult[] barcodes)
    {
        var supported = barcodes.Where(b => (Methods.SupportedFormats & b.Format) != 0).ToList();
        if (!CameraEnabled || !IsScanning || supported.Count == 0)
        {
            return false;
        }

        var args = new OnDetectedEventArgs(supported);
        OnDetected?.Invoke(this, args);
        if (OnDetectedCommand?.CanExecute(args) == true)
        {
            OnDetectedCommand.Execute(args);
        }

        return true;
    }
}

public class OnDetectedEventArgs(List<BarcodeResult> barcodeResults) : EventArgs
{
    public List<BarcodeResult> BarcodeResults { get; } = barcodeResults;
}

public record BarcodeResult(string DisplayValue, BarcodeFormats Format);
