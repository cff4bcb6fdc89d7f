/*
 * Describes one station with a name, an order byte, and active and deleted flags. It maps both
 * ways to the shared Station entity.
 */
namespace Retread.Mobile.Api.Models
{
    /// <summary> Represent a Station </summary>
    [AutoMap(typeof(Shared.Models.Production.Entities.Station), ReverseMap = true)]
    public class Station
    {
        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public string Name { get; set; } = null!;

        /// <summary>
        /// Order is a byte, so it holds 0 to 255.
        /// </summary>
        [Required]
        [Column(TypeName = "INTEGER")]
        public byte Order { get; set; }

        /// <summary>
        /// New stations start active.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; } = true;

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;
    }
}
