/*
 * Links a company id to an account and, when AccountLocationId is set, to one of its locations.
 * IsActive and Deleted flag the row, and UpdatedAt dates it.
 */
namespace Retread.Mobile.Api.Models
{
    public class CompanyAccountMapping
    {
        [Key]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Column(TypeName = "INTEGER")]
        public int CompanyId { get; set; }

        [Column(TypeName = "INTEGER")]
        public long AccountId { get; set; }

        /// <summary>
        /// A null value leaves the mapping without a location.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public long? AccountLocationId { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; }

        /// <summary> Row Update Timestamp</summary>
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; }
    }
}
