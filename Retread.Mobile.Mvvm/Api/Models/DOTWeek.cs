using Retread.Shared.Models.Casing.Entities;
using Retread.Mobile.Api.Proxies;

namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// Each allowed count and its scanned count are stored separately, and nothing here keeps
    /// Scanned at or below Allowed. [Required] on the nullable Scanned counts makes EF map them as
    /// non-null, so fill them before saving. AutoMapper pairs members with DOTWeekDto by name.
    /// </summary>
    [AutoMap(typeof(DOTWeekDto), ReverseMap = true)]
    public class DOTWeek 
    {
        #region properties

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        [Key]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        /// <summary>
        /// Gets the retread center id.
        /// </summary>
        /// <value>The retread center id.</value>
        [Required]
        [Column(TypeName = "INTEGER")]
        public long RetreadShopId { get; set; }

        /// <summary>
        /// Gets the dot year.
        /// </summary>
        /// <value>The dot year.</value>
        [Required]
        [Column(TypeName = "INTEGER")]
        public long DOTYear { get; set; }

        /// <summary>
        /// Gets the dot week.
        /// </summary>
        /// <value>The dot week.</value>
        [Required]
        [Column(TypeName = "INTEGER")]
        public int DOTWeekValue { get; set; }

        /// <summary> Gets or sets the hot items allowed. </summary>
        /// <value>The hot items allowed.</value>
        [Required]
        [Column(TypeName = "INTEGER")]
        public int HotItemsAllowed { get; set; }

        /// <summary> Gets or sets the hot items scanned. </summary>
        /// <value>The hot items scanned.</value>
        [Required]
        [Column(TypeName = "INTEGER")]
        public int? HotItemsScanned { get; set; }

        /// <summary>
        /// Gets the standard items allowed.
        /// </summary>
        /// <value>The standard items allowed.</value>
        [Required]
        [Column(TypeName = "INTEGER")]
        public int StandardItemsAllowed { get; set; }

        /// <summary> Gets or sets the standard items scanned. </summary>
        /// <value>The standard items scanned.</value>
        [Required]
        [Column(TypeName = "INTEGER")]
        public int? StandardItemsScanned { get; set; }

        #endregion properties
    }
}
