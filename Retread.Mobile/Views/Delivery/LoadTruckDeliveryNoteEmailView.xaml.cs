/*
 * Page code-behind that builds its XAML-declared layout and passes the injected navigation service
 * to its base page.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.Delivery;

public partial class LoadTruckDeliveryNoteEmailView : BaseContentPage
{
    public LoadTruckDeliveryNoteEmailView(INavigationService navigationService) : base(navigationService)
    {
        InitializeComponent();
    }
}
