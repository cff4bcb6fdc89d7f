/*
 * Page that passes its navigation service to the base page before loading its XAML-declared
 * content.
 */
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.MoveCasings;
using Retread.Mobile.Mvvm.ViewModels.Documents;

namespace Retread.Mobile.Views.MoveCasings;

public partial class MoveCasingsListView : BaseContentPage
{
    public MoveCasingsListView(INavigationService navigationService)
        : base(navigationService)
    {
        // Without this call the XAML elements are never created.
        InitializeComponent();
    }
}
