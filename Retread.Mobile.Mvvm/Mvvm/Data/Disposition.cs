/*
 * Describes one disposition with a name, an order number, and active and deleted flags. It is
 * mapped both ways to the shared Disposition entity.
 */
namespace Retread.Mobile.Mvvm.Data
{
    [AutoMap(typeof(Shared.Models.Damage.Entities.Disposition), ReverseMap = true)]
    public class Disposition
    {
        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public string Name { get; set; } = null!;

        [Required]
        [Column(TypeName = "INTEGER")]
        public int Order { get; set; }

        /// <summary>
        /// New dispositions start active and not deleted.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; } = true;

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        /// <summary>
        /// UpdatedAt starts at the device's local time.
        /// </summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;
    }
}
