namespace Retread.Mobile.Mvvm.Data
{
    /// <summary>
    /// AutoMapper copies to and from SearchableAccountSummary by member name. The stored model maps
    /// this class to the Accounts table and generates no Id.
    /// </summary>
    [AutoMap(typeof(Shared.Models.Account.SearchableAccountSummary), ReverseMap = true)]
    public class SearchableAccount
    {
        #region properties

        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? CompanyId { get; set; }

        /// <summary>
        /// Alias and Name are required, so null fails the insert, while an empty string passes.
        /// </summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public string Alias { get; set; } = null!;

        [Required]
        [Column(TypeName = "TEXT")]
        public string Name { get; set; } = null!;

        [Column(TypeName = "TEXT")]
        public string? SAPNumber { get; set; }

        [Column(TypeName = "INTEGER")]
        public byte? AccountTypeId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? AddressLine1 { get; set; }

        [Column(TypeName = "TEXT")]
        public string? AddressLine2 { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool IsEditable { get; set; }

        /// <summary>
        /// Starts true on construction, so a false must be set explicitly.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; } = true;

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        /// <summary>
        /// The preference ids here are nullable ints, unlike the non-null bytes on
        /// SearchableAccountLocation, so null is stored apart from 0.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public int? CasingAgeAccountPreferenceId { get; set; }

        /// <summary>
        /// Kept raw as TEXT; nothing here parses it.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string? ChannelRaw { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? CityId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? CountryId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? CountryName { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? DOTAccountPreferenceId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? CustomerReferenceNumberAccountPreferenceId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? GradeAccountPreferenceId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? RegionId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? RegionName { get; set; }

        [Column(TypeName = "TEXT")]
        public string? RegionNameShort { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? RTDAccountPreferenceId { get; set; }

        /// <summary>
        /// [Required] adds nothing on a value type, so an unset value saves as 0.
        /// </summary>
        [Required]
        [Column(TypeName = "INTEGER")]
        public int RemovalEvaluationPreferenceId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? RetreaderCustomerNumber { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public int RetreaderId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? SegmentId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? SAPCountryId { get; set; }

        /// <summary>
        /// A non-null byte: values run 0 to 255, and 0 when unset.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public byte SCPPreferenceId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int ScrappingRuleId { get; set; }

        /// <summary>
        /// Search text is kept as its own column, and nothing here rebuilds it when Name or the
        /// address changes. The Normalized columns below behave the same way.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string? SearchText { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool ShouldPendCollectedSCP { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? TireTagAccountPreferenceId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? ToolboxPK { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;

        [Column(TypeName = "INTEGER")]
        public int? VehicleAccountPreferenceId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? PlaceName { get; set; }

        [Column(TypeName = "TEXT")]
        public string? PostalCode { get; set; }

        /// <summary>Gets or sets the normalized name.</summary>
        /// <value>The name of the normalized account.</value>
        [Column(TypeName = "TEXT")]
        public string? NormalizedName { get; set; }

        /// <summary>Gets or sets the normalized address.</summary>
        /// <value>The normalized address.</value>
        [Column(TypeName = "TEXT")]
        public string? NormalizedAddress { get; set; }

        /// <summary>Gets or sets the normalized name of the region.</summary>
        /// <value>The name of the normalized region.</value>
        [Column(TypeName = "TEXT")]
        public string? NormalizedRegionName { get; set; }

        /// <summary>Gets or sets the normalized name of the place.</summary>
        /// <value>The name of the normalized place.</value>
        [Column(TypeName = "TEXT")]
        public string? NormalizedPlaceName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the account is for a fleet operator or not.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool? IsFleet { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the account has been  created locally on the device.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool? IsLocal { get; set; }

        /// <summary>Gets or sets the account's default turnaround in days.</summary>
        [Column(TypeName = "INTEGER")]
        public int? DefaultTurnAroundDays { get; set; }

        /// <summary>Gets or sets a value indicating whether labels show the buffed diameter.</summary>
        [Column(TypeName = "INTEGER")]
        public bool ShowBuffedDiameterOnLabel { get; set; }

        #endregion properties
    }
}
