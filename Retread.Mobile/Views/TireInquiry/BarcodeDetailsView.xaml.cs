/*
 * Builds the page from its XAML layout and hands navigation to the base page.
 */
using Retread.Mobile.Mvvm.Services;
namespace Retread.Mobile.Views.TireInquiry;

public partial class BarcodeDetailsView : BaseContentPage
{
	public BarcodeDetailsView(INavigationService navigationService) : base(navigationService)
	{
		// Loads the XAML-defined controls before any named element can be used.
		InitializeComponent();
	}
}
