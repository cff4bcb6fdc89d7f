/*
 * Splash screen bound to a view model passed in through the constructor.
 */
using Retread.Mobile.Mvvm.ViewModels;

namespace Retread.Mobile.Views
{
  public partial class SplashPage : ContentPage
  {
    public SplashPage(SplashViewModel viewModel)
    {
      InitializeComponent();
      BindingContext = viewModel;
    }

    protected override bool OnBackButtonPressed()
    {
      // Returning true marks the back press as handled, so the back button cannot leave this page.
      return true;
    }
  }
}
