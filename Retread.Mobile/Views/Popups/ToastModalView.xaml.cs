/*
 * Shows a toast popup bound to its view model, colors it from application resources by platform
 * and theme, and closes it when the view model raises Finished. The constructor subscribes to
 * Finished before calling OnNavigatedTo, so a Finished raised during that call is still handled.
 */
namespace Retread.Mobile.Views.Popups;

using CommunityToolkit.Maui.Views;
using Retread.Mobile.Mvvm.ViewModels.Popups;


public partial class ToastModalView : Popup
{
	readonly ToastModalViewModel _viewModel;
	

	public ToastModalView(ToastModalViewModel viewModel)
	{
		InitializeComponent();


		_viewModel = viewModel;
		BindingContext = viewModel;

		ConfigureToastStyling();

		viewModel.Finished += OnFinished;
		_viewModel.OnNavigatedTo();
	}

	void ConfigureToastStyling()
	{
		Color bgColor, textColor;
		// On iOS the colors follow the light or dark theme; on other platforms they are always
		// White background with Black text.
		if(DeviceInfo.Platform == DevicePlatform.iOS)
		{
			bgColor = Application.Current?.RequestedTheme == AppTheme.Dark ? (Color)Application.Current.Resources["BlueGray"] : (Color)Application.Current.Resources["Gray200"];
			textColor = Application.Current?.RequestedTheme == AppTheme.Dark ? (Color)Application.Current.Resources["White"] : (Color)Application.Current.Resources["Black"];
		}
		else
		{
			bgColor = (Color)Application.Current?.Resources["White"];
			textColor = (Color)Application.Current?.Resources["Black"];
		}

		ToastFrame.BackgroundColor = bgColor;
		ToastLabel.TextColor = textColor;
	}

	async void OnFinished(object sender, EventArgs e)
	{
		// Unsubscribing first means a second Finished event does not attempt another close.
		_viewModel.Finished -= OnFinished;

		using CancellationTokenSource cts = new(TimeSpan.FromSeconds(5));

		// The token cancels the close if it has not finished within five seconds.
		await CloseAsync(token: cts.Token);
	}
}
