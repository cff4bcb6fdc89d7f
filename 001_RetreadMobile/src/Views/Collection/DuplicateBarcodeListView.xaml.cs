using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.Collection;

public partial class DuplicateBarcodeListView : BaseContentPage
{
    public DuplicateBarcodeListView(INavigationService navigationService) : base(navigationService)
    {
        // Builds the XAML layout; named controls are null until this runs.
        InitializeComponent();
    }
}
