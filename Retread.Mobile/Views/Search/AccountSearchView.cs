/*
 * Builds a page's content after its XAML setup and, whenever its list scrolls, removes focus from
 * a search bar near that list.
 */
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.Search;

public partial class AccountSearchView : BaseContentPage
{
    public AccountSearchView(INavigationService navigationService)
            : base(navigationService)
    {
        // Builds the XAML-declared resources and row template, then the content.
        this.InitializeComponent();
        BuildContent();
    }

    /// <summary>
    /// The search runs over the list's parent subtree, so a sibling search bar is found; with none,
    /// the null-conditional skips Unfocus.
    /// </summary>
    void AlternatingColorListView_Scrolled(object sender, Microsoft.Maui.Controls.ScrolledEventArgs e)
    {
        (sender as ListView).Parent.GetVisualTreeDescendants().OfType<SearchBar>().FirstOrDefault()?.Unfocus();
    }
}
