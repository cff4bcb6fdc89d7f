/*
 * Creates a new customer location under the cash account passed in on navigation. Navigation loads
 * the names of the account's existing locations, which the Name rule uses to reject duplicates.
 * Saving turns validation on, stops on any error, and creates the location through the account
 * service. A created location closes the modal and is returned. A null result shows a failure
 * dialog and keeps the form open.
 */
using System.Net.Mail;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentValidation;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.Search;

/// <summary>
/// A new customer of a cash account: a name not yet used in that account, and an e-mail address
/// and phone number when known. The created location goes back to the customer list.
/// </summary>
public partial class AddEditCashAccountViewModel : BaseValidatableViewModel<AddEditCashAccountViewModel>
{
    private readonly IAccountService _accountService;
    /// <summary>
    /// Filled in OnNavigatingTo, with null names stored as empty strings, and read only by the Name
    /// rule.
    /// </summary>
    private List<string> _takenNames = [];

    [ObservableProperty]
    private Account? _account;

    [ObservableProperty]
    private string? _name;

    [ObservableProperty]
    private string? _email;

    [ObservableProperty]
    private string? _phone;

    public AddEditCashAccountViewModel(INavigationService navigationService, ILocalizationManager localizationManager, IAccountService accountService)
        : base(navigationService, localizationManager)
    {
        _accountService = accountService;
        PageTitle = localizationManager.GetString(MessageKeys.AddNewLocation);
    }

    public string AccountLabel => LocalizationManager.GetString(MessageKeys.Account);
    public string NameLabel => LocalizationManager.GetString(MessageKeys.lblCustomerName);
    public string EmailLabel => LocalizationManager.GetString(MessageKeys.Email);
    public string PhoneLabel => LocalizationManager.GetString(MessageKeys.Phone);

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // The parameter must be an Account, or the cast throws.
        Account = (Account)parameter;
        _takenNames = (await _accountService.GetLocationsByAccountIdAsync(Account.Id)).Select(x => x.LocationName ?? string.Empty).ToList();
        return await base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private async Task SaveCashAccountAsync()
    {
        // Validation is switched on before the first check, so rules apply from the first save
        // onward.
        EnableValidation = true;
        if (await HasErrorsAsync())
            return;

        // The trimmed name serves as both location name and alias, and the e-mail fills both
        // e-mail fields.
        var created = await _accountService.CreateNewAccountLocationAsync(new AccountLocation
        {
            AccountId = Account!.Id,
            LocationName = Name!.Trim(),
            Alias = Name.Trim(),
            Email = Email,
            CustomerEmail = Email,
            MobileNumber = Phone,
            AccountLocationTypeId = (byte)AccountLocationTypeIds.CashAccount,
            IsActive = true,
        });
        if (created == null)
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.SaveFailed));
            return;
        }

        await NavigationService.PopModalAsync(created);
    }

    protected override void SetupSynchronousValidators(AbstractValidator<AddEditCashAccountViewModel> validator)
    {
        validator.RuleFor(x => x.Name)
            .NotEmpty().WithMessage(LocalizationManager.GetString(MessageKeys.errCustomerNameRequired))
            .Must(x => !_takenNames.Contains(x?.Trim(), StringComparer.CurrentCultureIgnoreCase)).WithMessage(LocalizationManager.GetString(MessageKeys.CustomerNameAlreadyExists));
        validator.RuleFor(x => x.Email)
            .Must(x => MailAddress.TryCreate(x, out var address) && address.Address == x!.Trim()).When(x => !string.IsNullOrWhiteSpace(x.Email))
            .WithMessage(LocalizationManager.GetString(MessageKeys.InvalidEmail));
    }
}
