/*
 * Page code-behind that passes navigation to its base page and loads its XAML layout.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.Receiving;

public partial class ReceivingBarcodeListView : BaseContentPage
{
    public ReceivingBarcodeListView(INavigationService navigationService) : base(navigationService)
    {
        InitializeComponent();
    }
}
