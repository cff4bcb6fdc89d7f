using Retread.Mobile.Mvvm.Constants;

namespace Retread.Mobile;

/// <summary>
/// Applies the user's theme setting to the app: Auto follows the phone, Light and Dark hold.
/// </summary>
public static class ThemeHelper
{
	public static void UpdateUserAppTheme(Theme theme)
	{
		if (Application.Current is { } app)
		{
			app.UserAppTheme = theme switch
			{
				Theme.Light => AppTheme.Light,
				Theme.Dark => AppTheme.Dark,
				_ => AppTheme.Unspecified,
			};
		}
	}
}
