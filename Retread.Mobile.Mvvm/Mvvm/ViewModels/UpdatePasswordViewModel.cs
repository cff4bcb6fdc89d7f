/*
 * Handles the expired-password page: the user types a new password and a matching confirmation,
 * and both are checked against synchronous FluentValidation rules. OnNavigatingTo loads the
 * localized labels and the list of rules shown to the user, then turns validation on.
 * UpdatePasswordAsync sends a valid password through IUserSessionService.ResetPasswordAsync. If
 * that succeeds, it confirms with a dialog and replaces the navigation root with the login page.
 * If it fails, it shows a retry message and leaves the user on the page.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentValidation;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels;

/// <summary>
/// A new password in place of an expired one. The rules are listed on the page and checked as the
/// user types; a password the server accepts sends the user back to sign in with it.
/// </summary>
public partial class UpdatePasswordViewModel : BaseValidatableViewModel<UpdatePasswordViewModel>
{
    /// <summary>Words that make a password easy to guess, in any letter case.</summary>
    private static readonly string[] EasilyGuessableWords = ["password", "qwerty", "letmein", "welcome", "123456", "abc123"];

    /// <summary>
    /// Sends the new password to the server.
    /// </summary>
    private readonly IUserSessionService _userSessionService;

    [ObservableProperty] private string _password;
    [ObservableProperty] private string _confirmPassword;
    [ObservableProperty] private string _newPasswordPlaceholder;
    [ObservableProperty] private string _confirmPasswordPlaceholder;
    [ObservableProperty] private string _updateLabel;
    [ObservableProperty] private string _statusText;
    [ObservableProperty] private IEnumerable<string> _passwordRules;

    public UpdatePasswordViewModel(INavigationService navigationService, ILocalizationManager localizationManager, IUserSessionService userSessionService)
        : base(navigationService, localizationManager)
    {
        _userSessionService = userSessionService;
    }

    public override Task<bool> OnNavigatingTo(object parameter)
    {
        PageTitle = LocalizationManager.GetString(MessageKeys.PasswordExpired);
        NewPasswordPlaceholder = LocalizationManager.GetString(MessageKeys.NewPassword);
        ConfirmPasswordPlaceholder = LocalizationManager.GetString(MessageKeys.ConfirmPassword);
        UpdateLabel = LocalizationManager.GetString(MessageKeys.Update);
        // These texts are only for display and do not drive the checks. The validator below has
        // its own rules and messages.
        PasswordRules =
        [
            LocalizationManager.GetString(MessageKeys.PasswordMinimumLengthValidation),
            LocalizationManager.GetString(MessageKeys.PasswordHasOneLowerCaseAndOneUpperCaseCharacterValidation),
            LocalizationManager.GetString(MessageKeys.PasswordHasOneNumberOrSpecialCharacterValidation),
            LocalizationManager.GetString(MessageKeys.PasswordHasEasilyGuessableWordValidation),
        ];
        // Validation is enabled as soon as the page opens.
        EnableValidation = true;
        return base.OnNavigatingTo(parameter);
    }

    protected override void SetupSynchronousValidators(AbstractValidator<UpdatePasswordViewModel> validator)
    {
        // The message texts are looked up once, when this validator is set up. The regex pattern
        // is the MessageKeys.PasswordValidationRegexPattern value itself, not a string looked up
        // through LocalizationManager. The guessable-word check ignores letter case: "MyQwerty9!"
        // fails because it contains "qwerty". A null password passes that check, since Contains is
        // never reached, but NotEmpty already rejects it.
        validator.RuleFor(x => x.Password)
            .NotEmpty().WithMessage(LocalizationManager.GetString(MessageKeys.RequiredField))
            .MinimumLength(Authentication.MinimumPasswordLength).WithMessage(LocalizationManager.GetString(MessageKeys.PasswordMinimumLengthValidation))
            .Matches(MessageKeys.PasswordValidationRegexPattern).WithMessage(LocalizationManager.GetString(MessageKeys.PasswordRequirementsNotMet))
            .Must(x => !EasilyGuessableWords.Any(word => x?.Contains(word, StringComparison.OrdinalIgnoreCase) == true))
            .WithMessage(LocalizationManager.GetString(MessageKeys.PasswordHasEasilyGuessableWordValidation));
        // The confirmation must equal the password exactly. An empty confirmation next to a typed
        // password fails.
        validator.RuleFor(x => x.ConfirmPassword)
            .Equal(x => x.Password).WithMessage(LocalizationManager.GetString(MessageKeys.ConfirmPasswordMismatch));
    }

    [RelayCommand]
    private async Task UpdatePasswordAsync()
    {
        if (await HasErrorsAsync())
            return;

        // IsBusy stays set until the request fails, or until the dialog and the root change have
        // finished.
        IsBusy = true;
        // When the server refuses, StatusText shows a retry message and the typed password is
        // kept.
        if (!await _userSessionService.ResetPasswordAsync(Password))
        {
            StatusText = LocalizationManager.GetString(MessageKeys.PleaseTryAgain);
            IsBusy = false;
            return;
        }

        await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.PasswordUpdatedSuccessfullyPleaseLoginAgain));
        // ChangeRootAsync replaces the whole stack, so the user cannot go back to this page from
        // the login page.
        await NavigationService.ChangeRootAsync<LoginViewModel>();
        IsBusy = false;
    }
}
