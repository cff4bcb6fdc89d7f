/*
 * Routes hardware key events to the visible page when it accepts barcode scans and has scanning
 * switched on. Single key-down characters build up the page's ScannedBarcode text until Enter
 * submits it to the page's scan command. A multi-character event submits its text at once. Every
 * other key goes on to normal dispatch.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.View;
using CommunityToolkit.Maui.Extensions;
using Microsoft.Maui;
using Retread.Mobile.Views;

namespace Retread.Mobile;

[Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true, ScreenOrientation = ScreenOrientation.SensorPortrait,
	ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density)]
public class MainActivity : MauiAppCompatActivity
{
	public override bool DispatchKeyEvent(KeyEvent e)
	{
		// The app's root is a NavigationPage: the page on screen is the top modal page, else the
		// navigation page's current page.
		var mainPage = Microsoft.Maui.Controls.Application.Current?.MainPage;
		if ((mainPage?.Navigation.ModalStack.LastOrDefault() ?? (mainPage as NavigationPage)?.CurrentPage) is ISupportBarcodeScanning scanningPage)
		{
			if (scanningPage.EnableBarcodeScan)
			{
				// Returning true consumes the key, so base.DispatchKeyEvent never sees a scan key
				// that was handled here.
				if (HandleScannedKey(scanningPage, e))
				{
					return true;
				}
			}
		}

		return base.DispatchKeyEvent(e);
	}

	private bool HandleScannedKey(ISupportBarcodeScanning currentPage, KeyEvent keyEvent)
	{
		if (keyEvent.Action == KeyEventActions.Down)
		{
			if (keyEvent.KeyCode == Keycode.NumpadEnter || keyEvent.KeyCode == Keycode.Enter)
			{
				// Enter with an empty or whitespace-only buffer is not consumed and falls through
				// to normal dispatch.
				if (!string.IsNullOrWhiteSpace(currentPage.ScannedBarcode))
				{
					currentPage.BarcodeScanCommand?.Execute(currentPage.ScannedBarcode.Trim());
					currentPage.ScannedBarcode = null;

					return true;
				}
			}
			else
			{
				var keyValue = Convert.ToChar(keyEvent.UnicodeChar);
				// Only letters and digits are buffered, and the key is still passed on because
				// this path returns false. For example, "A", "-", "1" then Enter runs the command
				// with "A1".
				if (char.IsLetterOrDigit(keyValue))
				{
					currentPage.ScannedBarcode += keyValue;
				}
			}
		}
		else if (keyEvent.Action == KeyEventActions.Multiple)
		{
			if (keyEvent.KeyCode == Keycode.Unknown)
			{
				if (!string.IsNullOrWhiteSpace(keyEvent.Characters))
				{
					currentPage.BarcodeScanCommand?.Execute(keyEvent.Characters.Trim());
					// Clearing the buffer here drops any characters that were typed singly before
					// this event.
					currentPage.ScannedBarcode = null;

					return true;
				}
			}
		}

		return false;
	}

	protected override void OnCreate(Bundle savedInstanceState)
	{
		Theme?.ApplyStyle(Resource.Style.Maui_MainTheme_NoActionBar, false);
		base.OnCreate(savedInstanceState);
	}
}
