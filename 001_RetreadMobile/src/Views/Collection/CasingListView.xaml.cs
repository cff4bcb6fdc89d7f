using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.Collection;

public partial class CasingListView : BaseContentPage
{
    public CasingListView(INavigationService navigationService) : base(navigationService)
    {
        // Builds the XAML layout; named controls stay null until this runs.
        InitializeComponent();
    }
}
