/*
 * Code-behind for an account search page: it hands the navigation service to its base page, then
 * loads its markup.
 */
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Views.Search
{
    public partial class AccountAdvancedSearchView : BaseContentPage
    {
        public AccountAdvancedSearchView(INavigationService navigationService) : base(navigationService)
        {
            // Builds the controls declared in the paired XAML file; the base constructor has
            // already run.
            InitializeComponent();
        }
    }
}
