using System.Net.Mail;
using CommunityToolkit.Mvvm.ComponentModel;
using FluentValidation;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels;

/// <summary>
/// An e-mail report to compose: recipients (one or more addresses, separated by commas or
/// semicolons), a subject and comments. Both recipients and subject are required, and each
/// recipient must be an e-mail address.
/// </summary>
public abstract partial class BaseEmailViewModel : BaseValidatableViewModel<BaseEmailViewModel>
{
    private static readonly char[] Separators = [',', ';', ' ', '\n'];

    [ObservableProperty]
    private string? _recipients;

    [ObservableProperty]
    private string? _subject;

    [ObservableProperty]
    private string? _comments;

    protected BaseEmailViewModel(INavigationService navigationService, ILocalizationManager localizationManager)
        : base(navigationService, localizationManager)
    {
    }

    public string RecipientsLabel => LocalizationManager.GetString(MessageKeys.RecipientEmail);
    public string RecipientsPlaceholder => "--";
    public string RecipientsInfoLabel => LocalizationManager.GetString(MessageKeys.SeparateByCommaForMultipleEmails);
    public string SubjectLabel => LocalizationManager.GetString(MessageKeys.Subject);
    public string SubjectPlaceholder => "--";
    public string CommentsLabel => LocalizationManager.GetString(MessageKeys.Comments);
    public string CommentsPlaceholder => "--";

    /// <summary>The recipients, each once, joined by commas.</summary>
    public string FormattedRecipients => string.Join(",", Addresses(Recipients));

    protected override void SetupSynchronousValidators(AbstractValidator<BaseEmailViewModel> validator)
    {
        validator.RuleFor(x => x.Recipients)
            .NotEmpty().WithMessage(LocalizationManager.GetString(MessageKeys.RequiredField))
            .Must(x => Addresses(x).All(a => MailAddress.TryCreate(a, out var address) && address.Address == a)).WithMessage(LocalizationManager.GetString(MessageKeys.InvalidEmail));
        validator.RuleFor(x => x.Subject).NotEmpty().WithMessage(LocalizationManager.GetString(MessageKeys.RequiredField));
    }

    private static IEnumerable<string> Addresses(string? recipients)
        => (recipients ?? string.Empty).Split(Separators, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Distinct(StringComparer.OrdinalIgnoreCase);
}
