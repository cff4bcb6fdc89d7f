/*
 * Code-behind for a XAML page that hands its navigation service to the base page.
 */
using Retread.Mobile.Mvvm.ViewModels.Collection;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile;

namespace Retread.Mobile.Views.Collection;

public partial class NewTireRequestView : BaseContentPage
{

	public NewTireRequestView(INavigationService navigationService)
		: base(navigationService)
	{
		// Loads the XAML markup, so its named controls exist only after this call.
		InitializeComponent();
	}
}
