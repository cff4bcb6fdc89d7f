using Retread.Mobile.Mvvm.ViewModels;

namespace Retread.Mobile.Views;

public partial class LoginView : ContentPage
{
	/// <summary>
	/// The view model arrives by constructor injection, so the page must be resolved from the
	/// service container.
	/// </summary>
	public LoginView(LoginViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
