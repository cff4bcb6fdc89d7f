/*
 * Page class whose constructor passes the navigation service to the base page, then loads its
 * XAML-defined layout.
 */
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Collection;

namespace Retread.Mobile.Views.Collection;

public partial class WorkOrderEmailView : BaseContentPage
{


	public WorkOrderEmailView(INavigationService navigationService) : base(navigationService)
	{
        InitializeComponent();
	}
}
