/*
 * Describes one location with name, address, region and place fields. The shops it belongs to are
 * listed in one text value rather than in a join table.
 */
namespace Retread.Mobile.Api.Models
{
    public class Location
    {
        [Key]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public string Name { get; set; } = null!;

        [Column(TypeName = "TEXT")]
        public string? AddressLine1 { get; set; }

        [Column(TypeName = "TEXT")]
        public string? AddressLine2 { get; set; }

        /// <summary>
        /// IsDefault has no initializer, so a new location is not the default.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsDefault { get; set; }

        /// <summary>
        /// This value is required, so a location row cannot be saved with a null shop list.
        /// </summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public string RetreadShopIds { get; set; } = null!;

        /// <summary>
        /// New locations start active and not deleted, with UpdatedAt at the device's local time.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; } = true;

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;

        [Column(TypeName = "TEXT")]
        public string? Alias { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? CountryId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? CityId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? PlaceName { get; set; }

        [Column(TypeName = "TEXT")]
        public string? PostalCode { get; set; }

        /// <summary>
        /// RegionId, RegionName and RegionNameShort are stored side by side. Nothing here fills the
        /// names from the id.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public int? RegionId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? RegionName { get; set; }

        [Column(TypeName = "TEXT")]
        public string? RegionNameShort { get; set; }

        /// <summary>The type.</summary>
        [Column(TypeName = "INTEGER")]
        public byte? Type { get; set; }
    }
}
