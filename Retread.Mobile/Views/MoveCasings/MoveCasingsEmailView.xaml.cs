/*
 * Code-behind for a page that passes its navigation service to the base page and loads its XAML
 * layout.
 */
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.MoveCasings;

namespace Retread.Mobile.Views.MoveCasings;

public partial class MoveCasingsEmailView : BaseContentPage
{
    public MoveCasingsEmailView(INavigationService navigationService)
        : base(navigationService)
    {
        // Builds the controls declared in the paired XAML; without this call the page shows
        // nothing.
        InitializeComponent();
    }
}
