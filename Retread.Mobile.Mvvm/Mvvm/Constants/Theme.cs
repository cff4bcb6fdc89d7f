namespace Retread.Mobile.Mvvm.Constants;

/// <summary>
/// The app's theme setting (MessageKeys ThemeAuto, ThemeLight, ThemeDark); Auto follows the device.
/// </summary>
public enum Theme
{
    Auto,
    Light,
    Dark,
}
