using Retread.Mobile.Controls;
using Retread.Mobile.Core.Enums;
using Retread.Mobile.Messages;
using Retread.Mobile.Mvvm.Messenger;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.ViewModels;
using Retread.Mobile.ViewModels.Base;
using Guard = Retread.Mobile.Core.Helpers.Guard;

namespace Retread.Mobile.Views.Collection;

public partial class WorkOrderListView : BaseContentPage
{	
	/// <summary>
	/// Takes the navigation service so the app's navigation can build this page and hand it to
	/// BaseContentPage.
	/// </summary>
	public WorkOrderListView(INavigationService navigationService) : base(navigationService)
	{
		// Loads the XAML layout; it must run before any named element of the page is touched.
		InitializeComponent();
	}	
}
