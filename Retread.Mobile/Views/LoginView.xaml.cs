/*
 * Login page that binds to a view model passed to its constructor and ignores the hardware back
 * button.
 */
using Retread.Mobile.Mvvm.ViewModels;

namespace Retread.Mobile.Views;

public partial class LoginView : ContentPage
{
    public LoginView(LoginViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true marks the press as handled, so the page is not dismissed.
        return true;
    }
}
