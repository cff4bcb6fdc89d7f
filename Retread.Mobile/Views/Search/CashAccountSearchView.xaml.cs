/*
 * Builds the page's XAML-defined content and passes the given navigation service to the base page
 * constructor.
 */
using Retread.Mobile.Mvvm.ViewModels.Search;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.Search;

public partial class CashAccountSearchView : BaseContentPage
{
    public CashAccountSearchView(INavigationService navigationService)
        : base(navigationService)
    {
        // Loads the paired XAML markup; named elements stay null until this call runs.
        InitializeComponent();
    }
}
