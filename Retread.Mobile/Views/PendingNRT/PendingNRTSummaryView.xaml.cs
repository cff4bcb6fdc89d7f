/*
 * Page code-behind that passes its navigation service to the base page, then loads its XAML
 * layout.
 */
namespace Retread.Mobile.Views.PendingNRT;

public partial class PendingNRTSummaryView : BaseContentPage
{
	public PendingNRTSummaryView(Mvvm.Services.INavigationService navigationService) : base(navigationService)
	{
		InitializeComponent();
	}
}
