/*
 * Sets up the duplicate-barcode list page with its view model, loads the page content, and routes
 * the view model's sound alerts to this page.
 */
using Retread.Mobile.Api.Models.Extensions;
using Retread.Mobile.Models.Enums;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.ViewModels.MoveCasings;

namespace Retread.Mobile.Views.MoveCasings;

public partial class MoveCasingsDuplicateBarcodeListView : BaseContentPage
{
	public MoveCasingsDuplicateBarcodeListView(MoveCasingsDuplicateBarcodeListViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;

		// Must follow InitializeComponent, which builds the content passed here.
		LoadContent(base.Content);

		ViewModel.SoundProvider.AudioNotification = AudioNotification;
	}
}
