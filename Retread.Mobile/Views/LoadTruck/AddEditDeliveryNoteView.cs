/*
 * Page that passes its navigation service to the base page, then loads its XAML-declared layout.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.LoadTruck;

public partial class AddEditDeliveryNoteView : BaseContentPage
{
    public AddEditDeliveryNoteView(INavigationService navigationService)
        : base(navigationService)
    {
        InitializeComponent();
    }
}
