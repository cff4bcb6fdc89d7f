/*
 * Signature page code-behind: hands the navigation service to the base page, then loads its XAML
 * layout.
 */
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Signature;

namespace Retread.Mobile.Views.Signature;

public partial class SignatureView : BaseContentPage
{
    public SignatureView(INavigationService navigationService) : base(navigationService)
    {
        InitializeComponent();
    }
}
