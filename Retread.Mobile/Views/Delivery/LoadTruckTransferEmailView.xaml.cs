/*
 * Page code-behind: hands the navigation service to its base page, then loads its XAML layout.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.Delivery
{
    public partial class LoadTruckTransferEmailView : BaseContentPage
	{
		public LoadTruckTransferEmailView(INavigationService navigationService) : base(navigationService)
		{
			InitializeComponent();
		}
    }
}
