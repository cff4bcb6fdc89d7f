/*
 * Backs a report e-mail form whose recipients are typed as one string of addresses. `Addresses`
 * turns that string into trimmed, non-empty entries. The validation rules check those entries and
 * `FormattedRecipients` joins them back together. Subclasses inherit the rules through the
 * `SetupSynchronousValidators` override, and each label is read from the localization manager
 * every time it is read.
 */
using System.Net.Mail;
using CommunityToolkit.Mvvm.ComponentModel;
using FluentValidation;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.Support;

/// <summary>
/// A report e-mail form: recipients (one or more addresses, separated by commas or semicolons),
/// subject and comments, with their labels. Recipients and subject are required, and every
/// recipient must be an e-mail address.
/// </summary>
public abstract partial class BaseEmailViewModel(INavigationService navigationService, ILocalizationManager localizationManager)
    : BaseValidatableViewModel<BaseEmailViewModel>(navigationService, localizationManager)
{
    /// <summary>
    /// The toolkit generates the `Recipients`, `Subject` and `Comments` properties from these
    /// fields, and the validator rules read those properties.
    /// </summary>
    [ObservableProperty] private string? _recipients;
    [ObservableProperty] private string? _subject;
    [ObservableProperty] private string? _comments;

    public string RecipientsLabel => LocalizationManager.GetString(MessageKeys.RecipientEmail);
    public string RecipientsPlaceholder => LocalizationManager.GetString(MessageKeys.RecipientEmail);
    public string RecipientsInfoLabel => LocalizationManager.GetString(MessageKeys.SeparateByCommaForMultipleEmails);
    public string SubjectLabel => LocalizationManager.GetString(MessageKeys.Subject);
    public string SubjectPlaceholder => LocalizationManager.GetString(MessageKeys.EmailSubject);
    public string CommentsLabel => LocalizationManager.GetString(MessageKeys.Comments);
    public string CommentsPlaceholder => LocalizationManager.GetString(MessageKeys.Comment);

    /// <summary>The recipients' addresses, comma-separated.</summary>
    public string FormattedRecipients => string.Join(",", Addresses(Recipients));

    protected override void SetupSynchronousValidators(AbstractValidator<BaseEmailViewModel> validator)
    {
        validator.RuleFor(x => x.Recipients)
            .NotEmpty().WithMessage(LocalizationManager.GetString(MessageKeys.RequiredField))
            .Must(x => Addresses(x).All(a => MailAddress.TryCreate(a, out var address) && address.Address == a))
            .WithMessage(LocalizationManager.GetString(MessageKeys.errEmailInvalid));
        validator.RuleFor(x => x.Subject)
            .NotEmpty().WithMessage(LocalizationManager.GetString(MessageKeys.RequiredField));
    }

    private static IEnumerable<string> Addresses(string? recipients)
        => (recipients ?? string.Empty).Split([',', ';'], StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
}
