/*
 * Marks a cushion gum as a favorite of a shop and keeps that shop's stock and average box weight
 * for it.
 */
namespace Retread.Mobile.Api.Models
{
    public class RetreadShopFavoriteCushionGumMapping
    {
        [Key]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? RetreadShopId { get; set; }

        [Column(TypeName = "INTEGER")]
        public long CushionGumId { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? LastActivityId { get; set; }

        /// <summary>
        /// Stock is a number and StockUnit a separate string. Nothing here converts between units.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public decimal? Stock { get; set; }

        [Column(TypeName = "TEXT")]
        public string? StockUnit { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? AverageBoxWeight { get; set; }

        /// <summary>
        /// IsActive has no initializer, so a new object starts inactive; Deleted also starts false.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;
    }
}
