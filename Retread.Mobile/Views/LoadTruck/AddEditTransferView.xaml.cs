/*
 * Page whose constructor passes the navigation service to its base page, then loads its XAML
 * layout.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.LoadTruck;

public partial class AddEditTransferView : BaseContentPage
{
	public AddEditTransferView(INavigationService navigationService)
		: base(navigationService)
	{
		InitializeComponent();
	}
}
