/*
 * Page code-behind that hands the navigation service to its base page and loads its XAML layout.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.MoveCasings;

public partial class RetreaderToRetreaderDuplicateBarcodeView : BaseContentPage
{
    public RetreaderToRetreaderDuplicateBarcodeView(INavigationService navigationService)
        : base(navigationService)
    {
        // Builds the controls declared in this page's XAML.
        InitializeComponent();
    }
}
