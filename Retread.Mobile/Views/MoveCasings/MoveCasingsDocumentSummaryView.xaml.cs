/*
 * Page code-behind that loads its XAML layout and passes the navigation service to its base page.
 */
namespace Retread.Mobile.Views.MoveCasings
{
	public partial class MoveCasingsDocumentSummaryView : BaseContentPage
	{
		public MoveCasingsDocumentSummaryView(global::Retread.Mobile.Mvvm.Services.INavigationService navigationService) : base(navigationService)
		{
			InitializeComponent();
		}
	}
}
