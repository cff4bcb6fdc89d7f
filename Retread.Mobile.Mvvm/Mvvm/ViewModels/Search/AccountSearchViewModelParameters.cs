using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Mvvm.ViewModels.Search;

/// <summary>What an account search may find (the arguments of IAccountService's searches).</summary>
public class AccountSearchViewModelParameters
{
    public bool IncludeCashAccounts { get; set; }

    /// <summary>Only the locations of this account, when given.</summary>
    public long? AccountId { get; set; }

    /// <summary>Fixes the fleet/dealer filter, which the user then cannot change; all when null.</summary>
    public FleetDealerFilter? FleetDealerFilter { get; set; }

    public bool ShowCustomersOnly { get; set; }

    public long? BillingShopId { get; set; }
}
