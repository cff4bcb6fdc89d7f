/*
 * Builds the account search page from its view model and a service provider, then loads its
 * layout.
 */
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Views.Search;

public partial class AccountSearchView : BaseContentPage
{
    public AccountSearchView(AccountSearchViewModel viewModel, IServiceProvider serviceProvider)
        : base(viewModel, serviceProvider)
    {
        // Runs after the base constructor has taken the view model.
        InitializeComponent();
    }
}
