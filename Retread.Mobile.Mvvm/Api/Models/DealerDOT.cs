/*
 * Describes one dealer with its DOT number, name and address. DisplayName is not mapped, so it is
 * rebuilt from DOTNumber and Name on every read: DOTNumber "AB1" and Name "North" give "AB1 -
 * North". A null Name would leave the part after the dash empty.
 */
namespace Retread.Mobile.Api.Models
{
    [AutoMap(typeof(DealerDOTDto), ReverseMap = true)]
    public class DealerDOT // dealerDOT
    {
        #region properties

        [Key]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public string DOTNumber { get; set; } = null!;

        [Column(TypeName = "INTEGER")]
        public int CountryId { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public string Name { get; set; } = null!;

        [Column(TypeName = "TEXT")]
        public string? AddressLine1 { get; set; }

        [Column(TypeName = "TEXT")]
        public string? City { get; set; }

        [Column(TypeName = "TEXT")]
        public string? PostalCode { get; set; }

        /// <summary>
        /// RetreadShopId is optional, so a dealer need not belong to a shop.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public long? RetreadShopId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? BSDealerNumber { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; }

        /// <summary>
        /// New instances start not deleted and dated with the device's local time.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;

        /// <summary>The dealer as a choice shows it: its DOT code and name.</summary>
        [NotMapped]
        public string DisplayName => $"{DOTNumber} - {Name}";

        #endregion properties
    }
}
