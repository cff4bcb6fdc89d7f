using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.Collection;

public partial class AddEditWorkOrderView : BaseContentPage
{
	/// <summary>
	/// Navigation service is passed to the base page, not stored here.
	/// </summary>
	public AddEditWorkOrderView(INavigationService navigationService) : base(navigationService)
	{
		// Loads the XAML layout; must run before any named element is used.
		InitializeComponent();
	}
}
