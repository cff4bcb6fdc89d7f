using CommunityToolkit.Maui.Views;
using Retread.Mobile.Mvvm.ViewModels.Popups;

namespace Retread.Mobile.Views.Popups;

public partial class EnterBarcodeView : Popup
{
	public EnterBarcodeView(EnterBarcodeViewModel enterBarcodeViewModel)
	{
		InitializeComponent();

		BindingContext = enterBarcodeViewModel;

		// The popup closes only through this event, since tapping outside is disabled in the
		// markup.
		enterBarcodeViewModel.Finished += OnFinished;
	}

	/// <summary>
	/// Closes with the entered barcode, or null when cancelled or when the camera is to scan.
	/// </summary>
	private void OnFinished(object? sender, string barcode)
	{
		((EnterBarcodeViewModel)BindingContext).Finished -= OnFinished;

		Close(barcode);
	}
}
