/*
 * Describes one account location as a searchable SQLite row mapped both ways to
 * SearchableAccountLocationSummary. Besides address, contact and customer numbers, it carries a
 * set of preference ids and several normalized search fields. Those search values are stored as
 * given; nothing in this class computes them from the name or address.
 */
namespace Retread.Mobile.Mvvm.Data
{
    [AutoMap(typeof(Shared.Models.Account.SearchableAccountLocationSummary), ReverseMap = true)]
    public class SearchableAccountLocation
    {
        #region properties

        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        /// <summary>
        /// AccountId is required, tying the location to one account. No foreign key is declared
        /// here.
        /// </summary>
        [Required]
        [Column(TypeName = "INTEGER")]
        public long AccountId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? AddressLine1 { get; set; }

        [Column(TypeName = "TEXT")]
        public string? AddressLine2 { get; set; }

        /// <summary>
        /// Alias and LocationName are required, so saving with either one null fails.
        /// </summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public string Alias { get; set; } = null!;

        /// <summary>
        /// AccountLocationTypeId is a required byte, 0 to 255.
        /// </summary>
        [Required]
        [Column(TypeName = "INTEGER")]
        public byte AccountLocationTypeId { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? AssignedBillingShopId { get; set; }

        /// <summary>
        /// The preference ids here are non-nullable bytes, so each holds 0 to 255, and 0 when
        /// unset. SCPPreferenceId is the nullable one.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public byte CasingAgeAccountLocationPreferenceId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? CityId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? CompanyId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? CountryId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? CountryName { get; set; }

        /// <summary>
        /// CustomerEmail and Email are two separate fields. Nothing here copies one into the other.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string? CustomerEmail { get; set; }

        [Column(TypeName = "TEXT")]
        public string? CustomerNumber { get; set; }

        [Column(TypeName = "INTEGER")]
        public byte CustomerReferenceNumberAccountLocationPreferenceId { get; set; }

        [Column(TypeName = "INTEGER")]
        public byte DOTAccountLocationPreferenceId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? Email { get; set; }

        [Column(TypeName = "TEXT")]
        public string? FleetKey { get; set; }

        [Column(TypeName = "INTEGER")]
        public byte GradeAccountLocationPreferenceId { get; set; }

        /// <summary>
        /// A new location starts active and not deleted, with UpdatedAt at the device's local time.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; } = true;

        /// <summary>
        /// IsFleet is nullable, so null leaves the fleet status unknown.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool? IsFleet { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public string LocationName { get; set; } = null!;

        [Column(TypeName = "TEXT")]
        public string? MobileNumber { get; set; }

        [Column(TypeName = "TEXT")]
        public string? NameAlias { get; set; }

        /// <summary>
        /// NotifyAtCollection is a plain flag, false for a new object.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool NotifyAtCollection { get; set; }

        [Column(TypeName = "TEXT")]
        public string? PlaceName { get; set; }

        [Column(TypeName = "TEXT")]
        public string? PostalCode { get; set; }

        [Column(TypeName = "INTEGER")]
        public byte RTDAccountLocationPreferenceId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? RegionId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? RegionName { get; set; }

        [Column(TypeName = "TEXT")]
        public string? RegionNameShort { get; set; }

        /// <summary>
        /// This is a required byte, so it is 0 when a caller never sets it; [Required] does not
        /// reject 0 for a value type.
        /// </summary>
        [Required]
        [Column(TypeName = "INTEGER")]
        public byte RemovalEvaluationAccountLocationPreferenceId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? RetreaderCustomerNumber { get; set; }

        [Column(TypeName = "TEXT")]
        public string? SAPNumber { get; set; }

        /// <summary>
        /// Unlike the other preference ids this is a nullable byte, so null means no SCP preference
        /// was given.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public byte? SCPPreferenceId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? ScrappingRuleId { get; set; }

        /// <summary>
        /// The SearchNormalized fields are kept separate from NormalizedLocationName below, and
        /// each one is set on its own.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string? SearchNormalizedAddress { get; set; }

        [Column(TypeName = "TEXT")]
        public string? SearchNormalizedName { get; set; }

        [Column(TypeName = "TEXT")]
        public string? SearchNormalizedPlaceName { get; set; }

        [Column(TypeName = "TEXT")]
        public string? SearchNormalizedRegionName { get; set; }

        [Column(TypeName = "TEXT")]
        public string? SearchText { get; set; }

        /// <summary>Gets or sets the normalized name of the location.</summary>
        [Column(TypeName = "TEXT")]
        public string? NormalizedLocationName { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool ShouldPendCollectedSCP { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;

        [Required]
        [Column(TypeName = "INTEGER")]
        public byte TireTagAccountLocationPreferenceId { get; set; }

        /// <summary>
        /// ToolboxPK is an optional int with no link declared here.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public int? ToolboxPK { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public byte VehicleAccountLocationPreferenceId { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        #endregion properties
    }
}
