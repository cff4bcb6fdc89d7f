using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.ViewModels.Search;

/// <summary>One customer of a cash account: the name, e-mail address and phone it has.</summary>
public class CashAccountSearchListItemViewModel(AccountLocation location) : BaseListItemViewModel
{
    public AccountLocation Location { get; } = location;
    public string? Name => Location.LocationName;
    public bool NameIsVisible => !string.IsNullOrEmpty(Name);
    public string? Email => Location.CustomerEmail ?? Location.Email;
    public bool EmailIsVisible => !string.IsNullOrEmpty(Email);
    public string? Phone => Location.MobileNumber;
    public bool PhoneIsVisible => !string.IsNullOrEmpty(Phone);
}
