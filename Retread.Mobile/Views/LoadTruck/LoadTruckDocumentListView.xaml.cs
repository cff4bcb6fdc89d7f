/*
 * Page code-behind that passes the navigation service to its base page, then builds its layout
 * from XAML.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.LoadTruck;

public partial class LoadTruckDocumentListView : BaseContentPage
{
	public LoadTruckDocumentListView(INavigationService navigationService) : base(navigationService)
	{
		InitializeComponent();
	}
}
