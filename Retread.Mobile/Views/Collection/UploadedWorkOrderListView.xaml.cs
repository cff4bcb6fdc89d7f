/*
 * Passes the supplied navigation service to the base page, then builds the layout declared in
 * XAML.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.Collection;

public partial class UploadedWorkOrderListView : BaseContentPage
{
	public UploadedWorkOrderListView(INavigationService navigationService) : base(navigationService)
	{
		InitializeComponent();
	}
}
