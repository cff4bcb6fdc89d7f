/*
 * Page that builds its controls from XAML and passes navigation to the base page.
 */
namespace Retread.Mobile.Views.Delivery
{
    using Retread.Mobile.Mvvm.Services;

    public partial class DeliveryListView : BaseContentPage
    {
        public DeliveryListView(INavigationService navigationService) 
            : base(navigationService)
        {
            // Loads the XAML-defined controls into this page.
            InitializeComponent();
        }
    }
}
