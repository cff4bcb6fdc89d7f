/*
 * Holds one location under an account, linked by AccountId, sharing Id, UpdatedAt, Deleted and
 * IsActive with the other active models. Many fields mirror Account. However, the preference ids
 * here are non-nullable bytes that read 0 when unset, while Account uses nullable ints. Values
 * moving between the two therefore need conversion, and a byte cannot hold an id above 255.
 */
namespace Retread.Mobile.Api.Models
{
    public class AccountLocation : BaseActiveApiModel
    {
        public long AccountId { get; set; }
        public int? CityId { get; set; }
        public int? CountryId { get; set; }
        public int? RegionId { get; set; }
        public int? CompanyId { get; set; }
        public int? ToolboxPK { get; set; }
        public string? LocationName { get; set; }
        public string? Alias { get; set; }
        public string? AddressLine1 { get; set; }
        public string? AddressLine2 { get; set; }
        public string? PostalCode { get; set; }
        public string? Email { get; set; }
        public bool? IsFleet { get; set; }
        public string? FleetKey { get; set; }
        public string? SAPNumber { get; set; }
        public string? RetreaderCustomerNumber { get; set; }
        /// <summary>
        /// A non-nullable byte, so an unset type reads as 0.
        /// </summary>
        public byte AccountLocationTypeId { get; set; }
        public bool NotifyAtCollection { get; set; }

        public string? PlaceName { get; set; }
        public string? RegionName { get; set; }
        public string? RegionNameShort { get; set; }
        public string? CountryName { get; set; }
        public string? MobileNumber { get; set; }
        public string? CustomerEmail { get; set; }
        /// <summary>
        /// Nullable here while Account.ScrappingRuleId is not, so null must be dealt with before
        /// the value is copied to an account.
        /// </summary>
        public int? ScrappingRuleId { get; set; }

        public string? CustomerNumber { get; set; }
        public string? NameAlias { get; set; }

        public byte RTDAccountLocationPreferenceId { get; set; }
        public byte DOTAccountLocationPreferenceId { get; set; }
        public byte GradeAccountLocationPreferenceId { get; set; }
        public byte VehicleAccountLocationPreferenceId { get; set; }
        public byte CasingAgeAccountLocationPreferenceId { get; set; }
        public byte RemovalEvaluationAccountLocationPreferenceId { get; set; }
        public byte TireTagAccountLocationPreferenceId { get; set; }
        public byte CustomerReferenceNumberAccountLocationPreferenceId { get; set; }
        public long? AssignedBillingShopId { get; set; }
        /// <summary>
        /// Nullable here while Account.SCPPreferenceId is a plain byte, so a null needs a fallback
        /// when copied to the account.
        /// </summary>
        public byte? SCPPreferenceId { get; set; }
        public bool ShouldPendCollectedSCP { get; set; }
    }
}
