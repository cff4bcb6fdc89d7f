/*
 * Page code-behind that passes the navigation service to its base page and builds its XAML layout.
 */
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Views.Search;

public partial class AddEditCashAccountView : BaseContentPage
{
	public AddEditCashAccountView(INavigationService navigationService)
        : base(navigationService)
	{
		// Builds the controls declared in the page's markup.
		InitializeComponent();
	}
}
