/*
 * Links a user to an account location. UserFavoriteAccountLocationMapping derives from it, and
 * with TPC each type has its own table with these columns.
 */
namespace Retread.Mobile.Api.Models
{
    /// <summary> Represents a User Account Location Mapping </summary>
    public partial class UserAccountLocationMapping
    {
        #region properties

        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        /// <summary>
        /// Both ids are required longs. No foreign key is declared here.
        /// </summary>
        [Required]
        [Column(TypeName = "INTEGER")]
        public long AccountLocationId { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public long UserId { get; set; }

        /// <summary>
        /// New mappings start active.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; } = true;

        /// <summary>Indicates whether is Deleted or not</summary>
        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;

        #endregion properties
    }
}
