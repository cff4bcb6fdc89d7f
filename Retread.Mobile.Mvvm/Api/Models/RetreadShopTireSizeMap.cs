/*
 * Lists the tire size ids of one retread shop in a single text value.
 */
namespace Retread.Mobile.Api.Models
{
    public class RetreadShopTireSizeMap
    {
        /// <summary>
        /// The key is RetreadShopId, not Id, so there is one row per shop and Id is an ordinary
        /// column.
        /// </summary>
        [Key]
        [Column(TypeName = "INTEGER")]
        public long RetreadShopId { get; set; }

        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public string SizeIds { get; set; } = null!;

        [Column(TypeName = "INTEGER")]
        public int? ProductGroupId { get; set; }

        /// <summary>Indicates whether is Deleted or not</summary>
        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;
    }
}
