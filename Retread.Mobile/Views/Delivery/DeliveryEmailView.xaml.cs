/*
 * Code-behind for a XAML page that passes the navigation service to the shared base page.
 */
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Delivery;

namespace Retread.Mobile.Views.Delivery;

public partial class DeliveryEmailView : BaseContentPage
{
    public DeliveryEmailView(INavigationService navigationService) : base(navigationService)
    {
        // Creates the controls declared in the XAML; named elements stay null until this runs.
        InitializeComponent();
    }
}
