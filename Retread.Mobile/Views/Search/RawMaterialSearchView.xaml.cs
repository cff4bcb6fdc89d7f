/*
 * Code-behind for a search page: passes the navigation service to the base page, then builds the
 * XAML layout.
 */
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Views.Search;

public partial class
RawMaterialSearchView : BaseContentPage
{
    public
    RawMaterialSearchView(INavigationService navigationService) : base(navigationService)
    {
        InitializeComponent();
    }
}
