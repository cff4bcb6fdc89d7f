/*
 * Builds the account search page on its view model and passes that same model to the list's empty
 * view.
 */
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Views.Search;

public partial class AccountSearchView : BaseContentPage
{
    public AccountSearchView(AccountSearchViewModel viewModel)
        : base(viewModel)
    {
        InitializeComponent();

        // Must follow InitializeComponent, which creates the XAML-defined CollectionView this line
        // sets.
        CollectionView.EmptyView = new AccountSearchEmptyCollectionView(viewModel);
    }
}
