/*
 * Holds one ranked favorite item for an account location. UserFavoriteTireBrand,
 * UserFavoriteTirePattern and UserFavoriteTireSize derive from it, each with its own table under
 * TPC.
 */
namespace Retread.Mobile.Api.Models
{
    /// <summary> Represents a UserFavorite </summary>
    public partial class UserFavorite
    {
        #region properties

        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public long AccountLocationId { get; set; }

        /// <summary>
        /// Rank is a required int. Nothing here keeps ranks unique.
        /// </summary>
        [Required]
        [Column(TypeName = "INTEGER")]
        public int Rank { get; set; }

        /// <summary>
        /// ItemId is a plain long with no link declared.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public long ItemId { get; set; }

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
