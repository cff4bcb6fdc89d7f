/*
 * Adds a shop id list and a flag to Damage. Under TPC, its table carries every Damage column plus
 * these two.
 */
namespace Retread.Mobile.Api.Models
{
    /// <summary> Represents a reject cause </summary>
    public partial class RetreadRejectCondition : Damage
    {
        [Required]
        [Column(TypeName = "TEXT")]
        public string RetreadShopIds { get; set; } = null!;

        [Required]
        [Column(TypeName = "INTEGER")]
        public bool IsRetreadRejectCondition { get; set; }
    }
}
