using com.AutomatedBuilding.BarcodeScanner.Controls;
using Retread.Mobile.Mvvm.Input;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using Retread.Mobile.Mvvm.ViewModels.Input;
using Retread.Mobile.Mvvm.ViewModels.Input.UI;

namespace Retread.Mobile.Views.Collection;

public partial class WorkOrderEmailView : BaseContentPage
{


	public WorkOrderEmailView(INavigationService navigationService) : base(navigationService)
	{
        // Loads the XAML layout, whose compiled bindings expect a WorkOrderEmailViewModel as
        // binding context.
        InitializeComponent();
	}
}
