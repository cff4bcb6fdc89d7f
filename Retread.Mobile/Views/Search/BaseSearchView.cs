/*
 * Abstract page base for search views, typed to a search list item view model.
 */
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Views.Search;

public abstract class BaseSearchView<TViewModel> : BaseContentPage
    where TViewModel : BaseSearchListItemViewModel
{
    /// <summary>
    /// Only hands the navigation service to the base page.
    /// </summary>
    protected BaseSearchView(INavigationService navigationService)
        : base(navigationService)
    {
    }
}
