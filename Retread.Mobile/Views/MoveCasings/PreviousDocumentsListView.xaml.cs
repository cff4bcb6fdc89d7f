/*
 * Code-behind for a page that passes its navigation service to the base page and loads its XAML
 * layout.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.MoveCasings;

public partial class PreviousDocumentsListView : BaseContentPage
{
    public PreviousDocumentsListView(INavigationService navigationService) : base(navigationService)
    {
        // Builds the controls declared in the XAML; they cannot be used before this call.
        InitializeComponent();
    }
}
