/*
 * Gathers optional text filters and flag filters for an advanced account search. The strings may
 * be null, the bools default to false, and FleetDealerFilter defaults to its enum's zero value.
 */
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Api.Models
{
    public class AdvancedAccountSearchParameters
    {
        public string? Name { get; set; }
        public string? Address { get; set; }
        public string? Place { get; set; }
        public string? Region { get; set; }
        public bool IsNationalOnly { get; set; }
        public bool IsLocalOnly { get; set; }
        public bool IsCashAccountsOnly { get; set; }
        public FleetDealerFilter FleetDealerFilter { get; set; }
    }
}
