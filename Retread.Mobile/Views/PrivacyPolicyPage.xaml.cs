/*
 * Page code-behind that hands its constructor's navigation service to BaseContentPage.
 */
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels;

namespace Retread.Mobile.Views;

public partial class PrivacyPolicyPage : BaseContentPage
{
    public PrivacyPolicyPage(INavigationService navigationService) : base(navigationService)
    {
        // Builds the controls declared in the page's XAML.
        InitializeComponent();
    }
}
