/*
 * Describes one damage entry with a code, level, category and color, and is the base of
 * RetreadRejectCondition and TireRemovalReason. Level and Category are bytes, so they range 0 to
 * 255 and default to 0.
 */
namespace Retread.Mobile.Api.Models
{
    public class Damage : BaseActiveApiModel
    {
        public string? Code { get; set; }
        public byte Level { get; set; }
        public byte Category { get; set; }
        public string? Color { get; set; }
        public int? DamageGroupId { get; set; }
        public int? DamageLocationId { get; set; }
        public bool? IsRetreadClaimReason { get; set; }
        public byte? DamageCauseCategory { get; set; }
    }
}
