/*
 * Describes one item code with its code, its description and a flag for whether it is available to
 * the retreader. It is mapped both ways to the shared ItemCode entity.
 */
namespace Retread.Mobile.Api.Models
{
    [AutoMap(typeof(Shared.Models.Casing.Entities.ItemCode), ReverseMap = true)]
    public class ItemCode
    {
        [Key]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public string Code { get; set; } = null!;

        [Required]
        [Column(TypeName = "TEXT")]
        public string Description { get; set; } = null!;

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Column(TypeName = "INTEGER")]
        public bool IsAvailableForRetreader { get; set; }

        /// <summary>
        /// Order is a byte, so it holds 0 to 255.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public byte Order { get; set; }

        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;
    }
}
