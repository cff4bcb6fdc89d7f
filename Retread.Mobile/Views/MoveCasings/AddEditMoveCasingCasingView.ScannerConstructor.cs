/*
 * Passes the view model and scanner service to the base page, then broadcasts each edit of the
 * current barcode field as a message, so that listeners update without this page referencing them.
 */
using CommunityToolkit.Mvvm.Messaging;
using Retread.Mobile.Mvvm.Messages;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Utilities;
using Retread.Mobile.Mvvm.ViewModels.MoveCasings;
using Retread.Mobile.Services.Scanner;

namespace Retread.Mobile.Views.MoveCasings;
public partial class AddEditMoveCasingCasingView : BaseContentPage
{
	public AddEditMoveCasingCasingView(
		AddEditMoveCasingCasingViewModel viewModel,
		IScannerService scannerService)
		: base(viewModel, scannerService)
	{
		InitializeComponent();
	}

	/// <summary>
	/// Both new and old text travel with the Current barcode type, letting receivers tell which
	/// field changed and compare its values.
	/// </summary>
	private void CurrentBarcodeFieldValueTextChanged(object sender, TextChangedEventArgs e)
		=> WeakReferenceMessenger.Default.Send(new MoveCasingBarcodeUpdatedMessage(
			MoveCasingBarcodeType.Current,
			e.NewTextValue,
			e.OldTextValue));
}
