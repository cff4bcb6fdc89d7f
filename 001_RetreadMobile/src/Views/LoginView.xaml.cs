namespace Retread.Mobile.Views;

public partial class LoginView : ContentPage
{
    public LoginView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Returning true consumes the back press, so users stay on sign-in.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        return true;
    }
}
