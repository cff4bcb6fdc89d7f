/*
 * Holds one account record as the API sends and receives it, with Id, UpdatedAt, Deleted and
 * IsActive inherited from BaseActiveApiModel. Nullable properties may come back unset, so readers
 * must handle null. The non-nullable ones (RetreaderId, IsEditable, ScrappingRuleId,
 * SCPPreferenceId and a few flags) read as 0 or false when never set.
 */
namespace Retread.Mobile.Api.Models
{
    public class Account : BaseActiveApiModel
    {
        public string? Name { get; set; }
        public int RetreaderId { get; set; }
        public string? SAPNumber { get; set; }
        public int? SegmentId { get; set; }
        public string? Alias { get; set; }
        public string? AddressLine1 { get; set; }
        public string? AddressLine2 { get; set; }
        public string? PostalCode { get; set; }
        public int? CityId { get; set; }
        public int? CountryId { get; set; }
        public int? RegionId { get; set; }
        public int? CompanyId { get; set; }
        public bool? IsFleet { get; set; }
        public bool? IsLocal { get; set; }
        public int? ToolboxPK { get; set; }

        public bool IsEditable { get; set; }
        public bool ShowBuffedDiameterOnLabel { get; set; }
        public string? RetreaderCustomerNumber { get; set; }
        /// <summary>
        /// ScrappingRuleId is a plain int here but nullable on AccountLocation, so a null location
        /// value needs a fallback before it is copied here.
        /// </summary>
        public int ScrappingRuleId { get; set; }

        /// <summary>
        /// This is a non-nullable byte, so it ranges 0 to 255 and is never null, unlike the
        /// nullable int preference ids below.
        /// </summary>
        public byte SCPPreferenceId { get; set; }
        public int? RTDAccountPreferenceId { get; set; }
        public int? DOTAccountPreferenceId { get; set; }
        public int? GradeAccountPreferenceId { get; set; }
        public int? VehicleAccountPreferenceId { get; set; }
        public int? CasingAgeAccountPreferenceId { get; set; }
        public int? TireTagAccountPreferenceId { get; set; }
        public int? CustomerReferenceNumberAccountPreferenceId { get; set; }
        public int? DefaultTurnAroundDays { get; set; }
        public string? ChannelRaw { get; set; }

        public int? SAPCountryId { get; set; }

        public byte? AccountTypeId { get; set; }

        /// <summary>
        /// These display names sit beside CityId, RegionId and CountryId, and nothing in this class
        /// keeps the names and ids in step.
        /// </summary>
        public string? PlaceName { get; set; }
        public string? RegionName { get; set; }
        public string? RegionNameShort { get; set; }
        public string? CountryName { get; set; }

        public bool ShouldPendCollectedSCP { get; set; }

        public int RemovalEvaluationPreferenceId { get; set; }

    }
}
