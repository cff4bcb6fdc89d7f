using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Mvvm.ViewModels.Search;

/// <summary>
/// One account location found by a search, or a cash account (whose customers are picked
/// apart). A cash or local account shows its type label.
/// </summary>
public partial class AccountSearchListItemViewModel : BaseListItemViewModel
{
    [ObservableProperty]
    private bool _isFavorite;

    [ObservableProperty]
    private bool _isLocal;

    [ObservableProperty]
    private bool _isCashAccount;

    [ObservableProperty]
    private bool _isSelected;

    [ObservableProperty]
    private string? _accountTypeLabel;

    [ObservableProperty]
    private string? _address;

    [ObservableProperty]
    private string? _city;

    [ObservableProperty]
    private string? _postalCode;

    [ObservableProperty]
    private string? _region;

    [ObservableProperty]
    private string? _accountAlias;

    [ObservableProperty]
    private string? _fleetKey;

    public AccountSearchListItemViewModel(AccountLocationSearchItem item, string cashAccountLabel, string localLabel)
    {
        Item = item;
        IsFavorite = item.IsFavorite;
        IsCashAccount = Account.AccountTypeId == (byte)AccountTypeIds.CashAccount;
        IsLocal = Account.AccountTypeId == (byte)AccountTypeIds.Local;
        AccountTypeLabel = IsCashAccount ? cashAccountLabel : IsLocal ? localLabel : null;
        Address = Location?.AddressLine1 ?? Account.AddressLine1;
        City = Location?.PlaceName ?? Account.PlaceName;
        PostalCode = Location?.PostalCode ?? Account.PostalCode;
        Region = Location?.RegionName ?? Account.RegionName;
        AccountAlias = Account.Alias;
        FleetKey = Location?.FleetKey;
    }

    public AccountLocationSearchItem Item { get; }

    /// <summary>Found by the online search, and not yet on the device.</summary>
    public bool IsOnline { get; init; }

    public Account Account => Item.Account;

    /// <summary>Null for a cash account until one of its customers is picked.</summary>
    public AccountLocation? Location => Item.Location;

    public string? LocationDisplay => Location?.LocationName ?? Account.Name;

    public override string ToString() => LocationDisplay ?? string.Empty;
}
