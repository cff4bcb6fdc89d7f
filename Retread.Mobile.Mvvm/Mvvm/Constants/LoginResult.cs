namespace Retread.Mobile.Mvvm.Constants;

/// <summary>
/// The outcome of a sign-in: each failure has the message key the login screen shows
/// (InvalidCredentialsUserLoginPage, PasswordExpired, NoInternetConnection).
/// </summary>
public enum LoginResult
{
    Success,
    InvalidCredentials,
    PasswordExpired,
    NoConnection,
}
