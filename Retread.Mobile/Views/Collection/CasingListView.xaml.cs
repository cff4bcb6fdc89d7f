using Microsoft.Maui.Controls.Internals;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.Collection;

public partial class CasingListView : BaseContentPage
{
    public CasingListView(INavigationService navigationService) : base(navigationService)
    {
        // The rows' options button finds the page as "view" (CreateCasingItemTemplate).
        NameScope.SetNameScope(this, new NameScope());
        NameScope.GetNameScope(this).RegisterName("view", this);
        // Builds the XAML layout; named controls stay null until this runs.
        InitializeComponent();
    }

    /// <summary>The row loader of the casing list: a cell of the row template (CasingListView.cs).</summary>
    private sealed class CasingListItemTemplate
    {
        public CasingListView root;

        public object LoadDataTemplate() => root.CreateCasingItemTemplate().CreateContent();
    }
}
