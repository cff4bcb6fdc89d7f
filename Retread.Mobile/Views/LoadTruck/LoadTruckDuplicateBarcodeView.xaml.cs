/*
 * Page that passes its navigation service to the base page, then builds its XAML layout.
 */
using Retread.Mobile.Mvvm.ViewModels.LoadTruck;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.LoadTruck;
public partial class LoadTruckDuplicateBarcodeView : BaseContentPage
{
	public LoadTruckDuplicateBarcodeView(INavigationService navigationService) : base(navigationService)
	{
		// Creates the controls declared in the paired XAML, which are unavailable before this
		// call.
		InitializeComponent();
	}
}
