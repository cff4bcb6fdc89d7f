using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.Collection;

public partial class DuplicateBarcodeListView : BaseContentPage
{
    public DuplicateBarcodeListView(INavigationService navigationService) : base(navigationService)
    {
        // Builds the XAML layout; named controls are null until this runs.
        InitializeComponent();
    }

    /// <summary>The row loader of the duplicate list: a cell of the row template (the RowTemplate piece).</summary>
    private sealed class ItemTemplateLoader
    {
        public DuplicateBarcodeListView root;
        public object[] parentValues;

        public object LoadDataTemplate() => root.CreateDuplicateBarcodeCell();
    }
}
