/*
 * Describes one damage code. RetreadRejectCondition and TireRemovalReason derive from it, and with
 * the TPC strategy each concrete type gets its own table that also holds these columns. A query
 * for Damage therefore reads all three tables.
 */
namespace Retread.Mobile.Api.Models
{
    /// <summary> Represents a damage. </summary>
    [AutoMap(typeof(Shared.Models.Damage.Entities.Damage), ReverseMap = true)]
    [EntityMappingStrategy(EntityMappingStrategyType.Tpc)] 
    public partial class Damage 
    {
        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public string Code { get; set; } = null!;

        /// <summary>
        /// Category and Level are bytes, so each holds 0 to 255.
        /// </summary>
        [Required]
        [Column(TypeName = "INTEGER")]
        public byte Category { get; set; }

        [Column(TypeName = "TEXT")]
        public string? Color { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? DamageGroupId { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? DamageLocationId { get; set; }

        [Column(TypeName = "INTEGER")]
        public byte Level { get; set; }

        /// <summary>
        /// New instances start active and not deleted.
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
